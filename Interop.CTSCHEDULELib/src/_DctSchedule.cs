/*
 * Declares the dispatch interface of a scheduling ActiveX control so managed code can drive it
 * through IDispatch, where each call is looked up by its DispId rather than by vtable position.
 * The members work on entities that share index parameters: items selected by nIndex, time bars
 * selected by nIndex plus nBar, bar styles, color bars, columns, cells selected by nIndex plus
 * nColumn, and images. Add and Insert methods create these entities and return a short, and the
 * indexed get_/set_ pairs further down read and write their attributes. Strings cross as BSTRs,
 * colors as stdole.OLE_COLOR values typed uint, and pictures as stdole.StdPicture interface
 * pointers.
 */
namespace CTSCHEDULELib {
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;


    [ComImport()]
    [Guid("420C6489-7365-47E2-BC6E-914CCBB8A0D6")]
    [InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
    [TypeLibType(TypeLibTypeFlags.FDispatchable | TypeLibTypeFlags.FHidden)]
    public partial interface _DctSchedule {

        /// <summary>
        /// The dispatch IDs of this interface start at 182 and climb from here. Renumbering a
        /// DispId would send the call to a different member of the control without any compile-time
        /// error.
        /// </summary>
        [DispId(182)]
        [MethodImpl(MethodImplOptions.PreserveSig)]
        void ClearSchedule();

        /// <summary>
        /// The text is marshaled as a BSTR for the duration of the call. The short result has the
        /// same type that every nIndex parameter in this interface uses.
        /// </summary>
        [DispId(183)]
        [MethodImpl(MethodImplOptions.PreserveSig)]
        short AddItem([MarshalAs(UnmanagedType.BStr)] string strText);

        /// <summary>
        /// Time and date are passed as separate int values in the order time-start, time-end,
        /// date-start, date-end. Dispatch passes arguments by position and all four are int, so
        /// swapping two of them compiles silently and only changes what the control receives.
        /// </summary>
        [DispId(184)]
        [MethodImpl(MethodImplOptions.PreserveSig)]
        short AddTimeBar(short nIndex, int lTimeStart, int lTimeEnd, int lDateStart, int lDateEnd);

        /// <summary>
        /// A bar is always named by the pair (nIndex, nBar), the item first and the bar within it
        /// second. The bool result comes back from the control.
        /// </summary>
        [DispId(185)]
        [MethodImpl(MethodImplOptions.PreserveSig)]
        bool DeleteTimeBar(short nIndex, short nBar);

        /// <summary>
        /// Time comes before date here, one int each. TimeScroll takes the same two values in the
        /// opposite order.
        /// </summary>
        [DispId(186)]
        [MethodImpl(MethodImplOptions.PreserveSig)]
        void BarStart(short nIndex, short nBar, int lTime, int lDate);

        /// <summary>
        /// Height comes before vertical offset. The matching per-style accessors are
        /// get_/set_StyleBarHeight and get_/set_StyleVOffset, each taking a single style index.
        /// </summary>
        [DispId(187)]
        [MethodImpl(MethodImplOptions.PreserveSig)]
        short AddBarStyle(short nHeight, short nVOffset);

        /// <summary>
        /// Takes no arguments and returns nothing, so the caller gets no confirmation of what was
        /// cleared.
        /// </summary>
        [DispId(188)]
        [MethodImpl(MethodImplOptions.PreserveSig)]
        void ClearBarStyles();

        /// <summary>
        /// SendToBack and BringToFront take the same (nIndex, nBar) selector and both report a
        /// bool.
        /// </summary>
        [DispId(189)]
        [MethodImpl(MethodImplOptions.PreserveSig)]
        bool SendToBack(short nIndex, short nBar);

        [DispId(190)]
        [MethodImpl(MethodImplOptions.PreserveSig)]
        bool BringToFront(short nIndex, short nBar);

        [DispId(191)]
        [MethodImpl(MethodImplOptions.PreserveSig)]
        void BarEnd(short nIndex, short nBar, int lTime, int lDate);

        /// <summary>
        /// Takes the same arguments as AddTimeBar, in the same order, plus a trailing key string.
        /// get_/set_BarKeyID read and write a string of the same kind for an existing bar.
        /// </summary>
        [DispId(192)]
        [MethodImpl(MethodImplOptions.PreserveSig)]
        short AddKeyTimeBar(short nIndex, int lTimeStart, int lTimeEnd, int lDateStart, int lDateEnd, [MarshalAs(UnmanagedType.BStr)] string cKeyID);

        [DispId(193)]
        [MethodImpl(MethodImplOptions.PreserveSig)]
        void CancelSelect();

        /// <summary>
        /// The bounds follow AddTimeBar's order: time-start, time-end, date-start, date-end, after
        /// the bar selector.
        /// </summary>
        [DispId(194)]
        [MethodImpl(MethodImplOptions.PreserveSig)]
        void BarMove(short nIndex, short nBar, int lTimeStart, int lTimeEnd, int lDateStart, int lDateEnd);

        /// <summary>
        /// Reports a bool. AbortPrint, the next member, takes no arguments and returns nothing.
        /// </summary>
        [DispId(195)]
        [MethodImpl(MethodImplOptions.PreserveSig)]
        bool PrintSchedule();

        [DispId(196)]
        [MethodImpl(MethodImplOptions.PreserveSig)]
        void AbortPrint();

        /// <summary>
        /// Takes only the item index. Deleting a single bar instead needs DeleteTimeBar with both
        /// indices.
        /// </summary>
        [DispId(197)]
        [MethodImpl(MethodImplOptions.PreserveSig)]
        bool DeleteItem(short nIndex);

        /// <summary>
        /// Undo and CancelDrop take no arguments. Undo reports a bool and CancelDrop returns
        /// nothing.
        /// </summary>
        [DispId(198)]
        [MethodImpl(MethodImplOptions.PreserveSig)]
        bool Undo();

        [DispId(199)]
        [MethodImpl(MethodImplOptions.PreserveSig)]
        void CancelDrop();

        /// <summary>
        /// FindFirstItem and FindNextItem take identical (nIndex, nBar) arguments and both return a
        /// short.
        /// </summary>
        [DispId(200)]
        [MethodImpl(MethodImplOptions.PreserveSig)]
        short FindFirstItem(short nIndex, short nBar);

        [DispId(201)]
        [MethodImpl(MethodImplOptions.PreserveSig)]
        short FindNextItem(short nIndex, short nBar);

        /// <summary>
        /// FindFirstBar and FindNextBar add a third short, nItem, after the bar selector, and
        /// return a short.
        /// </summary>
        [DispId(202)]
        [MethodImpl(MethodImplOptions.PreserveSig)]
        short FindFirstBar(short nIndex, short nBar, short nItem);

        [DispId(203)]
        [MethodImpl(MethodImplOptions.PreserveSig)]
        short FindNextBar(short nIndex, short nBar, short nItem);

        /// <summary>
        /// The managed bool is marshaled as a COM boolean for the dispatch call.
        /// </summary>
        [DispId(204)]
        [MethodImpl(MethodImplOptions.PreserveSig)]
        void ReDraw(bool bScroll);

        /// <summary>
        /// KeyIDItem takes only a string. KeyIDBar takes a string followed by an item index, so the
        /// two are not interchangeable.
        /// </summary>
        [DispId(205)]
        [MethodImpl(MethodImplOptions.PreserveSig)]
        short KeyIDItem([MarshalAs(UnmanagedType.BStr)] string strText);

        [DispId(206)]
        [MethodImpl(MethodImplOptions.PreserveSig)]
        short KeyIDBar([MarshalAs(UnmanagedType.BStr)] string strText, short nIndex);

        /// <summary>
        /// Takes the bar selector. A per-style milestone flag is read and written through
        /// get_/set_StyleMilestone.
        /// </summary>
        [DispId(207)]
        [MethodImpl(MethodImplOptions.PreserveSig)]
        bool BarIsMilestone(short nIndex, short nBar);

        /// <summary>
        /// Unlike AddTimeBar, the item index comes last here, after the color. The color is a uint
        /// carried as stdole.OLE_COLOR.
        /// </summary>
        [DispId(208)]
        [MethodImpl(MethodImplOptions.PreserveSig)]
        short AddColorBar(int lTimeStart, int lTimeEnd, int lDateStart, int lDateEnd, [ComAliasName("stdole.OLE_COLOR")] uint clrTimeColor, short nIndex);

        [DispId(209)]
        [MethodImpl(MethodImplOptions.PreserveSig)]
        void ClearColorBars();

        /// <summary>
        /// Takes one index, the same index that the CBar accessors further down take.
        /// </summary>
        [DispId(210)]
        [MethodImpl(MethodImplOptions.PreserveSig)]
        bool DeleteColorBar(short nIndex);

        /// <summary>
        /// Date comes before time here, the reverse of BarStart and BarEnd.
        /// </summary>
        [DispId(211)]
        [MethodImpl(MethodImplOptions.PreserveSig)]
        void TimeScroll(int lDate, int lTime);

        [DispId(212)]
        [MethodImpl(MethodImplOptions.PreserveSig)]
        void StopTimer();

        /// <summary>
        /// The picture is passed as a COM interface pointer, not as a copy of its pixels.
        /// RemoveImage later takes a short index.
        /// </summary>
        [DispId(213)]
        [MethodImpl(MethodImplOptions.PreserveSig)]
        short AddImage([MarshalAs(UnmanagedType.Interface)] stdole.StdPicture picImage);

        [DispId(214)]
        [MethodImpl(MethodImplOptions.PreserveSig)]
        bool RemoveImage(short nIndex);

        [DispId(215)]
        [MethodImpl(MethodImplOptions.PreserveSig)]
        bool FirstLine(short nLine);

        /// <summary>
        /// DragOver and ctDragOver have identical signatures: x and y positions as short plus a
        /// short state. Both return a short.
        /// </summary>
        [DispId(216)]
        [MethodImpl(MethodImplOptions.PreserveSig)]
        short DragOver(short nxPosn, short nyPosn, short nState);

        [DispId(217)]
        [MethodImpl(MethodImplOptions.PreserveSig)]
        short DragDrop(short nxPosn, short nyPosn);

        /// <summary>
        /// Takes the same x, y and state shorts as DragOver.
        /// </summary>
        [DispId(218)]
        [MethodImpl(MethodImplOptions.PreserveSig)]
        short ctDragOver(short nxPosn, short nyPosn, short nState);

        /// <summary>
        /// Takes the same positions as DragDrop but has its own DispId, so it is a separate
        /// dispatch entry.
        /// </summary>
        [DispId(219)]
        [MethodImpl(MethodImplOptions.PreserveSig)]
        short ctDragDrop(short nxPosn, short nyPosn);

        /// <summary>
        /// Takes a horizontal coordinate as a short and returns an int, the same type the date
        /// arguments use elsewhere in this interface.
        /// </summary>
        [DispId(220)]
        [MethodImpl(MethodImplOptions.PreserveSig)]
        int DateAt(short nxPoint);

        /// <summary>
        /// Returns an int for the same x coordinate, matching the type of the time arguments.
        /// </summary>
        [DispId(221)]
        [MethodImpl(MethodImplOptions.PreserveSig)]
        int TimeAt(short nxPoint);

        /// <summary>
        /// AddColumn takes a caption and a width. InsertColumn adds a position index as its last
        /// argument.
        /// </summary>
        [DispId(222)]
        [MethodImpl(MethodImplOptions.PreserveSig)]
        short AddColumn([MarshalAs(UnmanagedType.BStr)] string strCaption, short nWidth);

        [DispId(223)]
        [MethodImpl(MethodImplOptions.PreserveSig)]
        short InsertColumn([MarshalAs(UnmanagedType.BStr)] string strCaption, short nWidth, short nIndex);

        [DispId(224)]
        [MethodImpl(MethodImplOptions.PreserveSig)]
        bool RemoveColumn(short nIndex);

        /// <summary>
        /// Column count is a method here, not an indexed property.
        /// </summary>
        [DispId(225)]
        [MethodImpl(MethodImplOptions.PreserveSig)]
        short ColumnCount();

        /// <summary>
        /// Unlike ClearSchedule and ClearBarStyles, this one reports a bool.
        /// </summary>
        [DispId(226)]
        [MethodImpl(MethodImplOptions.PreserveSig)]
        bool ClearColumns();

        /// <summary>
        /// The view bounds follow the time-start, time-end, date-start, date-end order used by
        /// AddTimeBar, then a short minimum size. The result is a short.
        /// </summary>
        [DispId(227)]
        [MethodImpl(MethodImplOptions.PreserveSig)]
        short SetView(int nTimeStart, int nTimeEnd, int nDteStart, int nDateEnd, short nMinSize);

        /// <summary>
        /// Returns an int, the same type that the date parameters take.
        /// </summary>
        [DispId(228)]
        [MethodImpl(MethodImplOptions.PreserveSig)]
        int Today();

        /// <summary>
        /// Like AddItem, but with the insertion index passed after the text.
        /// </summary>
        [DispId(229)]
        [MethodImpl(MethodImplOptions.PreserveSig)]
        short InsertItem([MarshalAs(UnmanagedType.BStr)] string strText, short nIndex);

        /// <summary>
        /// WriteFile and ReadFile share the signature of a BSTR file name plus a short nFileInfo,
        /// and each reports a bool.
        /// </summary>
        [DispId(230)]
        [MethodImpl(MethodImplOptions.PreserveSig)]
        bool WriteFile([MarshalAs(UnmanagedType.BStr)] string strFileName, short nFileInfo);

        [DispId(231)]
        [MethodImpl(MethodImplOptions.PreserveSig)]
        bool ReadFile([MarshalAs(UnmanagedType.BStr)] string strFileName, short nFileInfo);

        /// <summary>
        /// Takes a BSTR file name plus width and height as shorts, and reports a bool.
        /// </summary>
        [DispId(232)]
        [MethodImpl(MethodImplOptions.PreserveSig)]
        bool CreateJPG([MarshalAs(UnmanagedType.BStr)] string strFileName, short nWidth, short nHeight);

        /// <summary>
        /// Takes a short, like nFileInfo of WriteFile and ReadFile. The returned BSTR is converted
        /// into a managed string by the marshaler.
        /// </summary>
        [DispId(233)]
        [MethodImpl(MethodImplOptions.PreserveSig)]
        [return: MarshalAs(UnmanagedType.BStr)]
        string ReadXMLString(short strFileInfo);

        /// <summary>
        /// From here on, members mostly come as get_/set_ pairs that share one DispId. The getter
        /// takes the selecting indices and returns the value, and the setter takes the same indices
        /// plus the new value last, named p1 or p2 by its position.
        /// </summary>
        [DispId(235)]
        [MethodImpl(MethodImplOptions.PreserveSig)]
        [return: MarshalAs(UnmanagedType.BStr)]
        string get_ItemText(short nIndex);

        [DispId(235)]
        [MethodImpl(MethodImplOptions.PreserveSig)]
        void set_ItemText(short nIndex, [MarshalAs(UnmanagedType.BStr)] string p1);

        /// <summary>
        /// These four bar accessors mirror AddTimeBar's bounds. Here the end date has DispId 238
        /// and the start date 239, the reverse of the time pair's ID order, so match them by name
        /// and not by ID sequence.
        /// </summary>
        [DispId(236)]
        [MethodImpl(MethodImplOptions.PreserveSig)]
        int get_BarTimeStart(short nIndex, short nBar);

        [DispId(236)]
        [MethodImpl(MethodImplOptions.PreserveSig)]
        void set_BarTimeStart(short nIndex, short nBar, int p2);

        [DispId(237)]
        [MethodImpl(MethodImplOptions.PreserveSig)]
        int get_BarTimeEnd(short nIndex, short nBar);

        [DispId(237)]
        [MethodImpl(MethodImplOptions.PreserveSig)]
        void set_BarTimeEnd(short nIndex, short nBar, int p2);

        [DispId(238)]
        [MethodImpl(MethodImplOptions.PreserveSig)]
        int get_BarDateEnd(short nIndex, short nBar);

        [DispId(238)]
        [MethodImpl(MethodImplOptions.PreserveSig)]
        void set_BarDateEnd(short nIndex, short nBar, int p2);

        [DispId(239)]
        [MethodImpl(MethodImplOptions.PreserveSig)]
        int get_BarDateStart(short nIndex, short nBar);

        [DispId(239)]
        [MethodImpl(MethodImplOptions.PreserveSig)]
        void set_BarDateStart(short nIndex, short nBar, int p2);

        /// <summary>
        /// Takes a single item index, so the value applies to an item as a whole, not to one bar.
        /// </summary>
        [DispId(240)]
        [MethodImpl(MethodImplOptions.PreserveSig)]
        short get_MaxTimeBars(short nIndex);

        [DispId(240)]
        [MethodImpl(MethodImplOptions.PreserveSig)]
        void set_MaxTimeBars(short nIndex, short p1);

        /// <summary>
        /// Stores a short per bar, the same type that AddBarStyle returns.
        /// </summary>
        [DispId(241)]
        [MethodImpl(MethodImplOptions.PreserveSig)]
        short get_BarStyle(short nIndex, short nBar);

        [DispId(241)]
        [MethodImpl(MethodImplOptions.PreserveSig)]
        void set_BarStyle(short nIndex, short nBar, short p2);

        /// <summary>
        /// Bar colors are read and written per (nIndex, nBar) as uint values carried as
        /// stdole.OLE_COLOR.
        /// </summary>
        [DispId(242)]
        [MethodImpl(MethodImplOptions.PreserveSig)]
        [return: ComAliasName("stdole.OLE_COLOR")]
        uint get_BarBackColor(short nIndex, short nBar);

        [DispId(242)]
        [MethodImpl(MethodImplOptions.PreserveSig)]
        void set_BarBackColor(short nIndex, short nBar, [ComAliasName("stdole.OLE_COLOR")] uint p2);

        [DispId(243)]
        [MethodImpl(MethodImplOptions.PreserveSig)]
        [return: ComAliasName("stdole.OLE_COLOR")]
        uint get_BarForeColor(short nIndex, short nBar);

        [DispId(243)]
        [MethodImpl(MethodImplOptions.PreserveSig)]
        void set_BarForeColor(short nIndex, short nBar, [ComAliasName("stdole.OLE_COLOR")] uint p2);

        /// <summary>
        /// Style colors take a single style index, unlike the bar colors above, which need two
        /// indices.
        /// </summary>
        [DispId(244)]
        [MethodImpl(MethodImplOptions.PreserveSig)]
        [return: ComAliasName("stdole.OLE_COLOR")]
        uint get_StyleBackColor(short nIndex);

        [DispId(244)]
        [MethodImpl(MethodImplOptions.PreserveSig)]
        void set_StyleBackColor(short nIndex, [ComAliasName("stdole.OLE_COLOR")] uint p1);

        [DispId(245)]
        [MethodImpl(MethodImplOptions.PreserveSig)]
        [return: ComAliasName("stdole.OLE_COLOR")]
        uint get_StyleForeColor(short nIndex);

        [DispId(245)]
        [MethodImpl(MethodImplOptions.PreserveSig)]
        void set_StyleForeColor(short nIndex, [ComAliasName("stdole.OLE_COLOR")] uint p1);

        /// <summary>
        /// The style's start and end images and offsets are six separate accessors. Their DispIds
        /// (246 to 251) do not follow start/end order, so look each one up by name.
        /// </summary>
        [DispId(246)]
        [MethodImpl(MethodImplOptions.PreserveSig)]
        short get_StyleStartImage(short nIndex);

        [DispId(246)]
        [MethodImpl(MethodImplOptions.PreserveSig)]
        void set_StyleStartImage(short nIndex, short p1);

        [DispId(247)]
        [MethodImpl(MethodImplOptions.PreserveSig)]
        short get_StyleStartYOffset(short nIndex);

        [DispId(247)]
        [MethodImpl(MethodImplOptions.PreserveSig)]
        void set_StyleStartYOffset(short nIndex, short p1);

        [DispId(248)]
        [MethodImpl(MethodImplOptions.PreserveSig)]
        short get_StyleEndImage(short nIndex);

        [DispId(248)]
        [MethodImpl(MethodImplOptions.PreserveSig)]
        void set_StyleEndImage(short nIndex, short p1);

        [DispId(249)]
        [MethodImpl(MethodImplOptions.PreserveSig)]
        short get_StyleEndXOffset(short nIndex);

        [DispId(249)]
        [MethodImpl(MethodImplOptions.PreserveSig)]
        void set_StyleEndXOffset(short nIndex, short p1);

        [DispId(250)]
        [MethodImpl(MethodImplOptions.PreserveSig)]
        short get_StyleEndYOffset(short nIndex);

        [DispId(250)]
        [MethodImpl(MethodImplOptions.PreserveSig)]
        void set_StyleEndYOffset(short nIndex, short p1);

        [DispId(251)]
        [MethodImpl(MethodImplOptions.PreserveSig)]
        short get_StyleStartXOffset(short nIndex);

        [DispId(251)]
        [MethodImpl(MethodImplOptions.PreserveSig)]
        void set_StyleStartXOffset(short nIndex, short p1);

        /// <summary>
        /// StyleStartFront and StyleEndFront are per-style booleans.
        /// </summary>
        [DispId(252)]
        [MethodImpl(MethodImplOptions.PreserveSig)]
        bool get_StyleStartFront(short nIndex);

        [DispId(252)]
        [MethodImpl(MethodImplOptions.PreserveSig)]
        void set_StyleStartFront(short nIndex, bool p1);

        [DispId(253)]
        [MethodImpl(MethodImplOptions.PreserveSig)]
        bool get_StyleEndFront(short nIndex);

        [DispId(253)]
        [MethodImpl(MethodImplOptions.PreserveSig)]
        void set_StyleEndFront(short nIndex, bool p1);

        /// <summary>
        /// Bar text is a BSTR per (nIndex, nBar). get_/set_BarSubText hold a second string of the
        /// same shape.
        /// </summary>
        [DispId(254)]
        [MethodImpl(MethodImplOptions.PreserveSig)]
        [return: MarshalAs(UnmanagedType.BStr)]
        string get_BarText(short nIndex, short nBar);

        [DispId(254)]
        [MethodImpl(MethodImplOptions.PreserveSig)]
        void set_BarText(short nIndex, short nBar, [MarshalAs(UnmanagedType.BStr)] string p2);

        /// <summary>
        /// Alignment is a short per bar, like the column alignment accessors further down.
        /// </summary>
        [DispId(255)]
        [MethodImpl(MethodImplOptions.PreserveSig)]
        short get_BarTextAlign(short nIndex, short nBar);

        [DispId(255)]
        [MethodImpl(MethodImplOptions.PreserveSig)]
        void set_BarTextAlign(short nIndex, short nBar, short p2);

        /// <summary>
        /// Only a getter is declared, so the bar count cannot be written through this interface.
        /// </summary>
        [DispId(256)]
        [MethodImpl(MethodImplOptions.PreserveSig)]
        short get_BarCount(short nIndex);

        /// <summary>
        /// Holds the same kind of key string that AddKeyTimeBar takes as cKeyID.
        /// </summary>
        [DispId(257)]
        [MethodImpl(MethodImplOptions.PreserveSig)]
        [return: MarshalAs(UnmanagedType.BStr)]
        string get_BarKeyID(short nIndex, short nBar);

        [DispId(257)]
        [MethodImpl(MethodImplOptions.PreserveSig)]
        void set_BarKeyID(short nIndex, short nBar, [MarshalAs(UnmanagedType.BStr)] string p2);

        /// <summary>
        /// ItemCargo holds a string per item, while ItemData holds an int. BarCargo and BarData
        /// form the same string/int pair per bar.
        /// </summary>
        [DispId(258)]
        [MethodImpl(MethodImplOptions.PreserveSig)]
        [return: MarshalAs(UnmanagedType.BStr)]
        string get_ItemCargo(short nIndex);

        [DispId(258)]
        [MethodImpl(MethodImplOptions.PreserveSig)]
        void set_ItemCargo(short nIndex, [MarshalAs(UnmanagedType.BStr)] string p1);

        /// <summary>
        /// Text offsets are per style, like the image offsets above.
        /// </summary>
        [DispId(259)]
        [MethodImpl(MethodImplOptions.PreserveSig)]
        short get_StyleTextXOffset(short nIndex);

        [DispId(259)]
        [MethodImpl(MethodImplOptions.PreserveSig)]
        void set_StyleTextXOffset(short nIndex, short p1);

        [DispId(260)]
        [MethodImpl(MethodImplOptions.PreserveSig)]
        short get_StyleTextYOffset(short nIndex);

        [DispId(260)]
        [MethodImpl(MethodImplOptions.PreserveSig)]
        void set_StyleTextYOffset(short nIndex, short p1);

        /// <summary>
        /// Cells are selected by an item index followed by a column index. The picture, check,
        /// color and font accessors for cells use the same pair.
        /// </summary>
        [DispId(261)]
        [MethodImpl(MethodImplOptions.PreserveSig)]
        [return: MarshalAs(UnmanagedType.BStr)]
        string get_CellText(short nIndex, short nColumn);

        [DispId(261)]
        [MethodImpl(MethodImplOptions.PreserveSig)]
        void set_CellText(short nIndex, short nColumn, [MarshalAs(UnmanagedType.BStr)] string p2);

        /// <summary>
        /// These two correspond by name to AddBarStyle's nVOffset and nHeight. Note that
        /// AddBarStyle takes height first.
        /// </summary>
        [DispId(262)]
        [MethodImpl(MethodImplOptions.PreserveSig)]
        short get_StyleVOffset(short nIndex);

        [DispId(262)]
        [MethodImpl(MethodImplOptions.PreserveSig)]
        void set_StyleVOffset(short nIndex, short p1);

        [DispId(263)]
        [MethodImpl(MethodImplOptions.PreserveSig)]
        short get_StyleBarHeight(short nIndex);

        [DispId(263)]
        [MethodImpl(MethodImplOptions.PreserveSig)]
        void set_StyleBarHeight(short nIndex, short p1);

        /// <summary>
        /// A per-style flag, while BarIsMilestone asks about one specific bar.
        /// </summary>
        [DispId(264)]
        [MethodImpl(MethodImplOptions.PreserveSig)]
        bool get_StyleMilestone(short nIndex);

        [DispId(264)]
        [MethodImpl(MethodImplOptions.PreserveSig)]
        void set_StyleMilestone(short nIndex, bool p1);

        /// <summary>
        /// The CBar accessors take one index and mirror AddColorBar's arguments, which cover date
        /// and time bounds, color and item index.
        /// </summary>
        [DispId(265)]
        [MethodImpl(MethodImplOptions.PreserveSig)]
        int get_CBarDateStart(short nIndex);

        [DispId(265)]
        [MethodImpl(MethodImplOptions.PreserveSig)]
        void set_CBarDateStart(short nIndex, int p1);

        [DispId(266)]
        [MethodImpl(MethodImplOptions.PreserveSig)]
        int get_CBarDateEnd(short nIndex);

        [DispId(266)]
        [MethodImpl(MethodImplOptions.PreserveSig)]
        void set_CBarDateEnd(short nIndex, int p1);

        [DispId(267)]
        [MethodImpl(MethodImplOptions.PreserveSig)]
        int get_CBarTimeStart(short nIndex);

        [DispId(267)]
        [MethodImpl(MethodImplOptions.PreserveSig)]
        void set_CBarTimeStart(short nIndex, int p1);

        [DispId(268)]
        [MethodImpl(MethodImplOptions.PreserveSig)]
        int get_CBarTimeEnd(short nIndex);

        [DispId(268)]
        [MethodImpl(MethodImplOptions.PreserveSig)]
        void set_CBarTimeEnd(short nIndex, int p1);

        /// <summary>
        /// The color is read and written as a stdole.OLE_COLOR uint, the same form AddColorBar
        /// takes as clrTimeColor.
        /// </summary>
        [DispId(269)]
        [MethodImpl(MethodImplOptions.PreserveSig)]
        [return: ComAliasName("stdole.OLE_COLOR")]
        uint get_CBarTimeColor(short nIndex);

        [DispId(269)]
        [MethodImpl(MethodImplOptions.PreserveSig)]
        void set_CBarTimeColor(short nIndex, [ComAliasName("stdole.OLE_COLOR")] uint p1);

        /// <summary>
        /// ItemHeader and ItemReadOnly are per-item booleans. Per-bar read-only is a separate pair,
        /// BarReadOnly.
        /// </summary>
        [DispId(270)]
        [MethodImpl(MethodImplOptions.PreserveSig)]
        bool get_ItemHeader(short nIndex);

        [DispId(270)]
        [MethodImpl(MethodImplOptions.PreserveSig)]
        void set_ItemHeader(short nIndex, bool p1);

        [DispId(271)]
        [MethodImpl(MethodImplOptions.PreserveSig)]
        bool get_ItemReadOnly(short nIndex);

        [DispId(271)]
        [MethodImpl(MethodImplOptions.PreserveSig)]
        void set_ItemReadOnly(short nIndex, bool p1);

        /// <summary>
        /// The picture crosses as a stdole.StdPicture interface pointer in both directions.
        /// </summary>
        [DispId(272)]
        [MethodImpl(MethodImplOptions.PreserveSig)]
        [return: MarshalAs(UnmanagedType.Interface)]
        stdole.StdPicture get_ListImage(short nIndex);

        [DispId(272)]
        [MethodImpl(MethodImplOptions.PreserveSig)]
        void set_ListImage(short nIndex, [MarshalAs(UnmanagedType.Interface)] stdole.StdPicture p1);

        /// <summary>
        /// BarData holds one int per bar and BarCargo holds one string per bar. Both use the same
        /// (nIndex, nBar) selector.
        /// </summary>
        [DispId(273)]
        [MethodImpl(MethodImplOptions.PreserveSig)]
        int get_BarData(short nIndex, short nBar);

        [DispId(273)]
        [MethodImpl(MethodImplOptions.PreserveSig)]
        void set_BarData(short nIndex, short nBar, int p2);

        [DispId(274)]
        [MethodImpl(MethodImplOptions.PreserveSig)]
        [return: MarshalAs(UnmanagedType.BStr)]
        string get_BarCargo(short nIndex, short nBar);

        [DispId(274)]
        [MethodImpl(MethodImplOptions.PreserveSig)]
        void set_BarCargo(short nIndex, short nBar, [MarshalAs(UnmanagedType.BStr)] string p2);

        /// <summary>
        /// ItemData holds an int per item, next to the string held by ItemCargo.
        /// </summary>
        [DispId(275)]
        [MethodImpl(MethodImplOptions.PreserveSig)]
        int get_ItemData(short nIndex);

        [DispId(275)]
        [MethodImpl(MethodImplOptions.PreserveSig)]
        void set_ItemData(short nIndex, int p1);

        /// <summary>
        /// Item colors take only the item index. Cell colors further down add a column index.
        /// </summary>
        [DispId(276)]
        [MethodImpl(MethodImplOptions.PreserveSig)]
        [return: ComAliasName("stdole.OLE_COLOR")]
        uint get_ItemBackColor(short nIndex);

        [DispId(276)]
        [MethodImpl(MethodImplOptions.PreserveSig)]
        void set_ItemBackColor(short nIndex, [ComAliasName("stdole.OLE_COLOR")] uint p1);

        [DispId(277)]
        [MethodImpl(MethodImplOptions.PreserveSig)]
        [return: ComAliasName("stdole.OLE_COLOR")]
        uint get_ItemForeColor(short nIndex);

        [DispId(277)]
        [MethodImpl(MethodImplOptions.PreserveSig)]
        void set_ItemForeColor(short nIndex, [ComAliasName("stdole.OLE_COLOR")] uint p1);

        /// <summary>
        /// CellPicture and CellPicSelect hold short values per cell, not picture objects.
        /// </summary>
        [DispId(278)]
        [MethodImpl(MethodImplOptions.PreserveSig)]
        short get_CellPicture(short nIndex, short nColumn);

        [DispId(278)]
        [MethodImpl(MethodImplOptions.PreserveSig)]
        void set_CellPicture(short nIndex, short nColumn, short p2);

        [DispId(279)]
        [MethodImpl(MethodImplOptions.PreserveSig)]
        short get_CellPicSelect(short nIndex, short nColumn);

        [DispId(279)]
        [MethodImpl(MethodImplOptions.PreserveSig)]
        void set_CellPicSelect(short nIndex, short nColumn, short p2);

        /// <summary>
        /// Stores a short per color bar, the same type as AddColorBar's item index argument.
        /// </summary>
        [DispId(280)]
        [MethodImpl(MethodImplOptions.PreserveSig)]
        short get_CBarIndex(short nIndex);

        [DispId(280)]
        [MethodImpl(MethodImplOptions.PreserveSig)]
        void set_CBarIndex(short nIndex, short p1);

        /// <summary>
        /// Column accessors take a single column index. Alignment, picture and check-box settings
        /// are all shorts.
        /// </summary>
        [DispId(281)]
        [MethodImpl(MethodImplOptions.PreserveSig)]
        short get_ColumnTextAlign(short nIndex);

        [DispId(281)]
        [MethodImpl(MethodImplOptions.PreserveSig)]
        void set_ColumnTextAlign(short nIndex, short p1);

        [DispId(282)]
        [MethodImpl(MethodImplOptions.PreserveSig)]
        short get_ColumnPictureAlign(short nIndex);

        [DispId(282)]
        [MethodImpl(MethodImplOptions.PreserveSig)]
        void set_ColumnPictureAlign(short nIndex, short p1);

        [DispId(283)]
        [MethodImpl(MethodImplOptions.PreserveSig)]
        short get_ColumnCheckAlign(short nIndex);

        [DispId(283)]
        [MethodImpl(MethodImplOptions.PreserveSig)]
        void set_ColumnCheckAlign(short nIndex, short p1);

        [DispId(284)]
        [MethodImpl(MethodImplOptions.PreserveSig)]
        short get_ColumnPicture(short nIndex);

        [DispId(284)]
        [MethodImpl(MethodImplOptions.PreserveSig)]
        void set_ColumnPicture(short nIndex, short p1);

        [DispId(285)]
        [MethodImpl(MethodImplOptions.PreserveSig)]
        short get_ColumnCheckBox(short nIndex);

        [DispId(285)]
        [MethodImpl(MethodImplOptions.PreserveSig)]
        void set_ColumnCheckBox(short nIndex, short p1);

        /// <summary>
        /// ColumnLock is the only boolean among the column accessors.
        /// </summary>
        [DispId(286)]
        [MethodImpl(MethodImplOptions.PreserveSig)]
        bool get_ColumnLock(short nIndex);

        [DispId(286)]
        [MethodImpl(MethodImplOptions.PreserveSig)]
        void set_ColumnLock(short nIndex, bool p1);

        /// <summary>
        /// Column colors use the same OLE_COLOR uint form as item and cell colors.
        /// </summary>
        [DispId(287)]
        [MethodImpl(MethodImplOptions.PreserveSig)]
        [return: ComAliasName("stdole.OLE_COLOR")]
        uint get_ColumnBackColor(short nIndex);

        [DispId(287)]
        [MethodImpl(MethodImplOptions.PreserveSig)]
        void set_ColumnBackColor(short nIndex, [ComAliasName("stdole.OLE_COLOR")] uint p1);

        [DispId(288)]
        [MethodImpl(MethodImplOptions.PreserveSig)]
        [return: ComAliasName("stdole.OLE_COLOR")]
        uint get_ColumnForeColor(short nIndex);

        [DispId(288)]
        [MethodImpl(MethodImplOptions.PreserveSig)]
        void set_ColumnForeColor(short nIndex, [ComAliasName("stdole.OLE_COLOR")] uint p1);

        /// <summary>
        /// Column text is a BSTR set after creation. AddColumn and InsertColumn supply the first
        /// caption.
        /// </summary>
        [DispId(289)]
        [MethodImpl(MethodImplOptions.PreserveSig)]
        [return: MarshalAs(UnmanagedType.BStr)]
        string get_ColumnText(short nIndex);

        [DispId(289)]
        [MethodImpl(MethodImplOptions.PreserveSig)]
        void set_ColumnText(short nIndex, [MarshalAs(UnmanagedType.BStr)] string p1);

        [DispId(290)]
        [MethodImpl(MethodImplOptions.PreserveSig)]
        short get_ColumnHeaderAlign(short nIndex);

        [DispId(290)]
        [MethodImpl(MethodImplOptions.PreserveSig)]
        void set_ColumnHeaderAlign(short nIndex, short p1);

        /// <summary>
        /// The check state is a short, not a bool, per cell.
        /// </summary>
        [DispId(291)]
        [MethodImpl(MethodImplOptions.PreserveSig)]
        short get_CellCheck(short nIndex, short nColumn);

        [DispId(291)]
        [MethodImpl(MethodImplOptions.PreserveSig)]
        void set_CellCheck(short nIndex, short nColumn, short p2);

        [DispId(292)]
        [MethodImpl(MethodImplOptions.PreserveSig)]
        [return: ComAliasName("stdole.OLE_COLOR")]
        uint get_CellBackColor(short nIndex, short nColumn);

        [DispId(292)]
        [MethodImpl(MethodImplOptions.PreserveSig)]
        void set_CellBackColor(short nIndex, short nColumn, [ComAliasName("stdole.OLE_COLOR")] uint p2);

        [DispId(293)]
        [MethodImpl(MethodImplOptions.PreserveSig)]
        [return: ComAliasName("stdole.OLE_COLOR")]
        uint get_CellForeColor(short nIndex, short nColumn);

        [DispId(293)]
        [MethodImpl(MethodImplOptions.PreserveSig)]
        void set_CellForeColor(short nIndex, short nColumn, [ComAliasName("stdole.OLE_COLOR")] uint p2);

        /// <summary>
        /// Fonts are stored as short values per cell, per item, per bar and per style.
        /// </summary>
        [DispId(294)]
        [MethodImpl(MethodImplOptions.PreserveSig)]
        short get_CellFont(short nIndex, short nColumn);

        [DispId(294)]
        [MethodImpl(MethodImplOptions.PreserveSig)]
        void set_CellFont(short nIndex, short nColumn, short p2);

        [DispId(295)]
        [MethodImpl(MethodImplOptions.PreserveSig)]
        short get_ItemFont(short nIndex);

        [DispId(295)]
        [MethodImpl(MethodImplOptions.PreserveSig)]
        void set_ItemFont(short nIndex, short p1);

        /// <summary>
        /// Fill type and gradient colors are per style. get_/set_BarFillType set the fill type per
        /// bar.
        /// </summary>
        [DispId(296)]
        [MethodImpl(MethodImplOptions.PreserveSig)]
        short get_StyleFillType(short nIndex);

        [DispId(296)]
        [MethodImpl(MethodImplOptions.PreserveSig)]
        void set_StyleFillType(short nIndex, short p1);

        [DispId(297)]
        [MethodImpl(MethodImplOptions.PreserveSig)]
        [return: ComAliasName("stdole.OLE_COLOR")]
        uint get_StyleGradColorFrom(short nIndex);

        [DispId(297)]
        [MethodImpl(MethodImplOptions.PreserveSig)]
        void set_StyleGradColorFrom(short nIndex, [ComAliasName("stdole.OLE_COLOR")] uint p1);

        [DispId(298)]
        [MethodImpl(MethodImplOptions.PreserveSig)]
        [return: ComAliasName("stdole.OLE_COLOR")]
        uint get_StyleGradColorTo(short nIndex);

        [DispId(298)]
        [MethodImpl(MethodImplOptions.PreserveSig)]
        void set_StyleGradColorTo(short nIndex, [ComAliasName("stdole.OLE_COLOR")] uint p1);

        /// <summary>
        /// Start and end images per bar are shorts, the same type as the style-level
        /// StyleStartImage and StyleEndImage.
        /// </summary>
        [DispId(299)]
        [MethodImpl(MethodImplOptions.PreserveSig)]
        short get_BarStartImage(short nIndex, short nBar);

        [DispId(299)]
        [MethodImpl(MethodImplOptions.PreserveSig)]
        void set_BarStartImage(short nIndex, short nBar, short p2);

        [DispId(300)]
        [MethodImpl(MethodImplOptions.PreserveSig)]
        short get_BarEndImage(short nIndex, short nBar);

        [DispId(300)]
        [MethodImpl(MethodImplOptions.PreserveSig)]
        void set_BarEndImage(short nIndex, short nBar, short p2);

        /// <summary>
        /// A per-bar boolean, separate from the per-item flag read by get_ItemReadOnly.
        /// </summary>
        [DispId(301)]
        [MethodImpl(MethodImplOptions.PreserveSig)]
        bool get_BarReadOnly(short nIndex, short nBar);

        [DispId(301)]
        [MethodImpl(MethodImplOptions.PreserveSig)]
        void set_BarReadOnly(short nIndex, short nBar, bool p2);

        /// <summary>
        /// A border color per style, next to the per-bar border color accessors that follow.
        /// </summary>
        [DispId(302)]
        [MethodImpl(MethodImplOptions.PreserveSig)]
        [return: ComAliasName("stdole.OLE_COLOR")]
        uint get_StyleBorderColor(short nIndex);

        [DispId(302)]
        [MethodImpl(MethodImplOptions.PreserveSig)]
        void set_StyleBorderColor(short nIndex, [ComAliasName("stdole.OLE_COLOR")] uint p1);

        [DispId(303)]
        [MethodImpl(MethodImplOptions.PreserveSig)]
        [return: ComAliasName("stdole.OLE_COLOR")]
        uint get_BarBorderColor(short nIndex, short nBar);

        [DispId(303)]
        [MethodImpl(MethodImplOptions.PreserveSig)]
        void set_BarBorderColor(short nIndex, short nBar, [ComAliasName("stdole.OLE_COLOR")] uint p2);

        [DispId(304)]
        [MethodImpl(MethodImplOptions.PreserveSig)]
        short get_BarFillType(short nIndex, short nBar);

        [DispId(304)]
        [MethodImpl(MethodImplOptions.PreserveSig)]
        void set_BarFillType(short nIndex, short nBar, short p2);

        /// <summary>
        /// A short width per color bar, selected by the single color-bar index.
        /// </summary>
        [DispId(305)]
        [MethodImpl(MethodImplOptions.PreserveSig)]
        short get_CBarLineWidth(short nIndex);

        [DispId(305)]
        [MethodImpl(MethodImplOptions.PreserveSig)]
        void set_CBarLineWidth(short nIndex, short p1);

        /// <summary>
        /// A boolean per item.
        /// </summary>
        [DispId(306)]
        [MethodImpl(MethodImplOptions.PreserveSig)]
        bool get_ItemLoaded(short nIndex);

        [DispId(306)]
        [MethodImpl(MethodImplOptions.PreserveSig)]
        void set_ItemLoaded(short nIndex, bool p1);

        [DispId(307)]
        [MethodImpl(MethodImplOptions.PreserveSig)]
        [return: MarshalAs(UnmanagedType.BStr)]
        string get_BarSubText(short nIndex, short nBar);

        [DispId(307)]
        [MethodImpl(MethodImplOptions.PreserveSig)]
        void set_BarSubText(short nIndex, short nBar, [MarshalAs(UnmanagedType.BStr)] string p2);

        [DispId(308)]
        [MethodImpl(MethodImplOptions.PreserveSig)]
        short get_BarFont(short nIndex, short nBar);

        [DispId(308)]
        [MethodImpl(MethodImplOptions.PreserveSig)]
        void set_BarFont(short nIndex, short nBar, short p2);

        [DispId(309)]
        [MethodImpl(MethodImplOptions.PreserveSig)]
        short get_StyleFont(short nIndex);

        [DispId(309)]
        [MethodImpl(MethodImplOptions.PreserveSig)]
        void set_StyleFont(short nIndex, short p1);

        /// <summary>
        /// Marked hidden in the type library, which only hides the member from type browsers. It
        /// can still be called by its DispId like any other member.
        /// </summary>
        [DispId(310)]
        [TypeLibFunc(TypeLibFuncFlags.FHidden)]
        [MethodImpl(MethodImplOptions.PreserveSig)]
        bool get_ListHeader(short nIndex);

        [DispId(310)]
        [TypeLibFunc(TypeLibFuncFlags.FHidden)]
        [MethodImpl(MethodImplOptions.PreserveSig)]
        void set_ListHeader(short nIndex, bool p1);

        [DispId(311)]
        [TypeLibFunc(TypeLibFuncFlags.FHidden)]
        [MethodImpl(MethodImplOptions.PreserveSig)]
        bool get_ListReadOnly(short nIndex);

        [DispId(311)]
        [TypeLibFunc(TypeLibFuncFlags.FHidden)]
        [MethodImpl(MethodImplOptions.PreserveSig)]
        void set_ListReadOnly(short nIndex, bool p1);

        /// <summary>
        /// These hidden list colors take one index and use the same OLE_COLOR uint form as the item
        /// colors.
        /// </summary>
        [DispId(312)]
        [TypeLibFunc(TypeLibFuncFlags.FHidden)]
        [MethodImpl(MethodImplOptions.PreserveSig)]
        [return: ComAliasName("stdole.OLE_COLOR")]
        uint get_ListItemBackColor(short nIndex);

        [DispId(312)]
        [TypeLibFunc(TypeLibFuncFlags.FHidden)]
        [MethodImpl(MethodImplOptions.PreserveSig)]
        void set_ListItemBackColor(short nIndex, [ComAliasName("stdole.OLE_COLOR")] uint p1);

        [DispId(313)]
        [TypeLibFunc(TypeLibFuncFlags.FHidden)]
        [MethodImpl(MethodImplOptions.PreserveSig)]
        [return: ComAliasName("stdole.OLE_COLOR")]
        uint get_ListItemForeColor(short nIndex);

        [DispId(313)]
        [TypeLibFunc(TypeLibFuncFlags.FHidden)]
        [MethodImpl(MethodImplOptions.PreserveSig)]
        void set_ListItemForeColor(short nIndex, [ComAliasName("stdole.OLE_COLOR")] uint p1);

        /// <summary>
        /// A hidden per-index string accessor. It is dispatched by DispId 314 like any visible
        /// member.
        /// </summary>
        [DispId(314)]
        [TypeLibFunc(TypeLibFuncFlags.FHidden)]
        [MethodImpl(MethodImplOptions.PreserveSig)]
        [return: MarshalAs(UnmanagedType.BStr)]
        string get_ListText(short nIndex);

        [DispId(314)]
        [TypeLibFunc(TypeLibFuncFlags.FHidden)]
        [MethodImpl(MethodImplOptions.PreserveSig)]
        void set_ListText(short nIndex, [MarshalAs(UnmanagedType.BStr)] string p1);

        /// <summary>
        /// Hidden int accessors per (nIndex, nBar), separate from the BarTime and BarDate
        /// accessors.
        /// </summary>
        [DispId(315)]
        [TypeLibFunc(TypeLibFuncFlags.FHidden)]
        [MethodImpl(MethodImplOptions.PreserveSig)]
        int get_BarValueStart(short nIndex, short nBar);

        [DispId(315)]
        [TypeLibFunc(TypeLibFuncFlags.FHidden)]
        [MethodImpl(MethodImplOptions.PreserveSig)]
        void set_BarValueStart(short nIndex, short nBar, int p2);

        [DispId(316)]
        [TypeLibFunc(TypeLibFuncFlags.FHidden)]
        [MethodImpl(MethodImplOptions.PreserveSig)]
        int get_BarValueEnd(short nIndex, short nBar);

        [DispId(316)]
        [TypeLibFunc(TypeLibFuncFlags.FHidden)]
        [MethodImpl(MethodImplOptions.PreserveSig)]
        void set_BarValueEnd(short nIndex, short nBar, int p2);

        /// <summary>
        /// Indexed by a page number given as a short, and stores a short.
        /// </summary>
        [DispId(317)]
        [MethodImpl(MethodImplOptions.PreserveSig)]
        short get_Page(short nPageNum);

        [DispId(317)]
        [MethodImpl(MethodImplOptions.PreserveSig)]
        void set_Page(short nPageNum, short p1);

        /// <summary>
        /// DispId -552 is the standard OLE dispatch ID for showing a control's About box.
        /// </summary>
        [DispId(-552)]
        [MethodImpl(MethodImplOptions.PreserveSig)]
        void AboutBox();
    }
}
