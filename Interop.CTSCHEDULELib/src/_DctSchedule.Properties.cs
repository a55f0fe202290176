/*
 * Declares the COM interface for reading and writing the scheduling control's properties, each
 * accessor being matched to the control's member by the number in its DispId attribute. Colors
 * travel as uint values in OLE_COLOR form, pictures and fonts as stdole interface pointers, and
 * the enum-typed settings as the enums of this namespace, which carry any numeric value. The one
 * setting with a parameter, the column width, is split into a get_ and a set_ method that take the
 * column index. Every get or set is a call into the control through the object that implements
 * this interface.
 */
namespace CTSCHEDULELib {
    using System.Runtime.InteropServices;

    // The control's properties, as the wrapper in AxInterop.CTSCHEDULELib reads and sets them.
    public partial interface _DctSchedule {
        /// <summary>
        /// For calls made through dispatch, the DispId is what picks the control's member, so
        /// changing the number points the property at a different member of the control; the
        /// property name and its place in the list do not pick it.
        /// </summary>
        [DispId(74)] bool AdjustOnMove { get; set; }
        /// <summary>
        /// The uint holds an OLE_COLOR: the low three bytes are red, green and blue from the lowest
        /// byte up, so ColorTranslator.ToOle(Color.Red) gives 255 and ToOle(Color.Blue) gives
        /// 16711680. When the high byte is set, the value names a system color instead, which is
        /// what ToOle returns for SystemColors members. ColorTranslator.FromOle turns a value read
        /// back into a Color.
        /// </summary>
        [DispId(123)] uint AltListColorEven { [return: ComAliasName("stdole.OLE_COLOR")] get; [param: ComAliasName("stdole.OLE_COLOR")] set; }
        [DispId(122)] uint AltListColorOdd { [return: ComAliasName("stdole.OLE_COLOR")] get; [param: ComAliasName("stdole.OLE_COLOR")] set; }
        /// <summary>
        /// bool in a COM interface member marshals by default as VARIANT_BOOL, so true crosses as
        /// -1 and false as 0.
        /// </summary>
        [DispId(120)] bool AltListColors { get; set; }
        /// <summary>
        /// short is 16 bits, so only values from -32768 to 32767 fit. An int narrowed with an
        /// unchecked cast wraps, for example 40000 becomes -25536, and a checked cast of it throws
        /// OverflowException.
        /// </summary>
        [DispId(121)] short AltListItems { get; set; }
        [DispId(139)] uint AltSchedColorEven { [return: ComAliasName("stdole.OLE_COLOR")] get; [param: ComAliasName("stdole.OLE_COLOR")] set; }
        [DispId(140)] uint AltSchedColorOdd { [return: ComAliasName("stdole.OLE_COLOR")] get; [param: ComAliasName("stdole.OLE_COLOR")] set; }
        [DispId(137)] bool AltSchedColors { get; set; }
        [DispId(138)] short AltSchedItems { get; set; }
        /// <summary>
        /// The negative DispIds here, -501, -514 and -515, are the standard OLE ids of the stock
        /// BackColor, Enabled and window-handle properties, not ids numbered by the control itself.
        /// </summary>
        [DispId(-501)] uint BackColor { [return: ComAliasName("stdole.OLE_COLOR")] get; [param: ComAliasName("stdole.OLE_COLOR")] set; }
        /// <summary>
        /// Pictures cross as COM interface pointers, as the MarshalAs attribute on both accessors
        /// says, so assigning null passes a null pointer to the control.
        /// </summary>
        [DispId(141)] stdole.StdPicture BackImage { [return: MarshalAs(UnmanagedType.Interface)] get; [param: MarshalAs(UnmanagedType.Interface)] set; }
        [DispId(88)] uint BarDateTextColor { [return: ComAliasName("stdole.OLE_COLOR")] get; [param: ComAliasName("stdole.OLE_COLOR")] set; }
        [DispId(170)] short BarMinSize { get; set; }
        [DispId(130)] uint BarSelectBackColor { [return: ComAliasName("stdole.OLE_COLOR")] get; [param: ComAliasName("stdole.OLE_COLOR")] set; }
        [DispId(146)] uint BarSelectBorderColor { [return: ComAliasName("stdole.OLE_COLOR")] get; [param: ComAliasName("stdole.OLE_COLOR")] set; }
        [DispId(132)] bool BarSelectFocus { get; set; }
        [DispId(131)] uint BarSelectForeColor { [return: ComAliasName("stdole.OLE_COLOR")] get; [param: ComAliasName("stdole.OLE_COLOR")] set; }
        [DispId(89)] bool BarTextWrap { get; set; }
        [DispId(5)] uint BorderColor { [return: ComAliasName("stdole.OLE_COLOR")] get; [param: ComAliasName("stdole.OLE_COLOR")] set; }
        /// <summary>
        /// enumBorder declares no members, so a value is written as a cast such as (enumBorder)2,
        /// and any number passes through unchanged; default(enumBorder) is 0. The same type is used
        /// by ListBorder, PreColumnBorder, PreSelectBorder, RulerBorder and TitleBorder, so a value
        /// read from one can be assigned to any of them without a cast.
        /// </summary>
        [DispId(6)] CTSCHEDULELib.enumBorder BorderType { get; set; }
        [DispId(76)] short CBarCount { get; set; }
        [DispId(106)] stdole.StdPicture CheckPicDisabled { [return: MarshalAs(UnmanagedType.Interface)] get; [param: MarshalAs(UnmanagedType.Interface)] set; }
        [DispId(104)] stdole.StdPicture CheckPicDown { [return: MarshalAs(UnmanagedType.Interface)] get; [param: MarshalAs(UnmanagedType.Interface)] set; }
        [DispId(105)] stdole.StdPicture CheckPicUp { [return: MarshalAs(UnmanagedType.Interface)] get; [param: MarshalAs(UnmanagedType.Interface)] set; }
        [DispId(107)] short CheckXOffset { get; set; }
        [DispId(108)] short CheckYOffset { get; set; }
        [DispId(100)] short ConflictOffset { get; set; }
        [DispId(101)] int ControlPointer { get; set; }
        [DispId(70)] short DateOffset { get; set; }
        [DispId(31)] int DateStart { get; set; }
        [DispId(84)] bool DatesInBars { get; set; }
        [DispId(160)] bool DisplaySubText { get; set; }
        [DispId(-514)] bool Enabled { get; set; }
        [DispId(103)] bool FillList { get; set; }
        /// <summary>
        /// The four FontIndex properties are separate members with DispIds 124 to 127, each read
        /// and set on its own, not one property with an index like the column width below.
        /// </summary>
        [DispId(124)] stdole.StdFont FontIndex1 { [return: MarshalAs(UnmanagedType.Interface)] get; [param: MarshalAs(UnmanagedType.Interface)] set; }
        [DispId(125)] stdole.StdFont FontIndex2 { [return: MarshalAs(UnmanagedType.Interface)] get; [param: MarshalAs(UnmanagedType.Interface)] set; }
        [DispId(126)] stdole.StdFont FontIndex3 { [return: MarshalAs(UnmanagedType.Interface)] get; [param: MarshalAs(UnmanagedType.Interface)] set; }
        [DispId(127)] stdole.StdFont FontIndex4 { [return: MarshalAs(UnmanagedType.Interface)] get; [param: MarshalAs(UnmanagedType.Interface)] set; }
        [DispId(16)] short HeightOffset { get; set; }
        [DispId(129)] CTSCHEDULELib.enumHorzScroll HorzScrollType { get; set; }
        [DispId(85)] short ImageListCount { get; set; }
        [DispId(142)] CTSCHEDULELib.enumImagePosn ImagePosition { get; set; }
        [DispId(78)] uint ItemHeaderColor { [return: ComAliasName("stdole.OLE_COLOR")] get; [param: ComAliasName("stdole.OLE_COLOR")] set; }
        [DispId(77)] stdole.StdFont ItemHeaderFont { [return: MarshalAs(UnmanagedType.Interface)] get; [param: MarshalAs(UnmanagedType.Interface)] set; }
        /// <summary>
        /// enumAlign is shared by ListAlign, PicAlign, PrintTitleAlign, TipsTextAlign and
        /// TitleAlign, so a value read from one of them can be assigned to another without a cast.
        /// </summary>
        [DispId(109)] CTSCHEDULELib.enumAlign ListAlign { get; set; }
        [DispId(17)] uint ListBackColor { [return: ComAliasName("stdole.OLE_COLOR")] get; [param: ComAliasName("stdole.OLE_COLOR")] set; }
        [DispId(1)] uint ListBarColor { [return: ComAliasName("stdole.OLE_COLOR")] get; [param: ComAliasName("stdole.OLE_COLOR")] set; }
        [DispId(2)] short ListBarWidth { get; set; }
        [DispId(19)] CTSCHEDULELib.enumBorder ListBorder { get; set; }
        [DispId(15)] stdole.StdFont ListFont { [return: MarshalAs(UnmanagedType.Interface)] get; [param: MarshalAs(UnmanagedType.Interface)] set; }
        [DispId(18)] uint ListForeColor { [return: ComAliasName("stdole.OLE_COLOR")] get; [param: ComAliasName("stdole.OLE_COLOR")] set; }
        [DispId(79)] short ListIndent { get; set; }
        [DispId(75)] short ListIndex { get; set; }
        [DispId(4)] short ListWidth { get; set; }
        [DispId(3)] bool LockListBar { get; set; }
        [DispId(162)] int MajorValue { get; set; }
        [DispId(93)] bool MaskBitmap { get; set; }
        [DispId(94)] uint MaskColor { [return: ComAliasName("stdole.OLE_COLOR")] get; [param: ComAliasName("stdole.OLE_COLOR")] set; }
        [DispId(167)] CTSCHEDULELib.enumMonthlyType MonthlyType { get; set; }
        [DispId(144)] uint OverlapColor { [return: ComAliasName("stdole.OLE_COLOR")] get; [param: ComAliasName("stdole.OLE_COLOR")] set; }
        [DispId(143)] bool OverlapLines { get; set; }
        [DispId(145)] short OverlapWidth { get; set; }
        [DispId(86)] short PageXOffset { get; set; }
        [DispId(87)] short PageYOffset { get; set; }
        [DispId(95)] CTSCHEDULELib.enumAlign PicAlign { get; set; }
        [DispId(99)] short PicMaxWidth { get; set; }
        [DispId(97)] short PicXOffset { get; set; }
        [DispId(98)] short PicYOffset { get; set; }
        [DispId(113)] uint PreColumnBackColor { [return: ComAliasName("stdole.OLE_COLOR")] get; [param: ComAliasName("stdole.OLE_COLOR")] set; }
        [DispId(112)] CTSCHEDULELib.enumBorder PreColumnBorder { get; set; }
        [DispId(119)] stdole.StdFont PreColumnFont { [return: MarshalAs(UnmanagedType.Interface)] get; [param: MarshalAs(UnmanagedType.Interface)] set; }
        [DispId(114)] uint PreColumnForeColor { [return: ComAliasName("stdole.OLE_COLOR")] get; [param: ComAliasName("stdole.OLE_COLOR")] set; }
        [DispId(118)] stdole.StdPicture PreColumnPicture { [return: MarshalAs(UnmanagedType.Interface)] get; [param: MarshalAs(UnmanagedType.Interface)] set; }
        [DispId(110)] CTSCHEDULELib.enumPreColumn PreColumnType { get; set; }
        [DispId(111)] short PreColumnWidth { get; set; }
        [DispId(115)] uint PreSelectBackColor { [return: ComAliasName("stdole.OLE_COLOR")] get; [param: ComAliasName("stdole.OLE_COLOR")] set; }
        [DispId(117)] CTSCHEDULELib.enumBorder PreSelectBorder { get; set; }
        [DispId(116)] uint PreSelectForeColor { [return: ComAliasName("stdole.OLE_COLOR")] get; [param: ComAliasName("stdole.OLE_COLOR")] set; }
        [DispId(161)] bool PrintAltSchedColors { get; set; }
        [DispId(91)] bool PrintColorBars { get; set; }
        /// <summary>
        /// string crosses as a BSTR, the default marshaling for strings in COM interface members.
        /// </summary>
        [DispId(171)] string PrintFooter { get; set; }
        [DispId(172)] string PrintPageText { get; set; }
        [DispId(174)] CTSCHEDULELib.enumAlign PrintTitleAlign { get; set; }
        [DispId(173)] stdole.StdFont PrintTitleFont { [return: MarshalAs(UnmanagedType.Interface)] get; [param: MarshalAs(UnmanagedType.Interface)] set; }
        [DispId(90)] bool PrintWeekendColor { get; set; }
        [DispId(12)] uint RulerBackColor { [return: ComAliasName("stdole.OLE_COLOR")] get; [param: ComAliasName("stdole.OLE_COLOR")] set; }
        [DispId(177)] uint RulerBackColorTo { [return: ComAliasName("stdole.OLE_COLOR")] get; [param: ComAliasName("stdole.OLE_COLOR")] set; }
        [DispId(14)] CTSCHEDULELib.enumBorder RulerBorder { get; set; }
        [DispId(81)] short RulerDaySize { get; set; }
        [DispId(80)] bool RulerDays { get; set; }
        [DispId(176)] CTSCHEDULELib.enumFillType RulerFillType { get; set; }
        [DispId(27)] uint RulerForeColor { [return: ComAliasName("stdole.OLE_COLOR")] get; [param: ComAliasName("stdole.OLE_COLOR")] set; }
        [DispId(128)] uint RulerLineColor { [return: ComAliasName("stdole.OLE_COLOR")] get; [param: ComAliasName("stdole.OLE_COLOR")] set; }
        [DispId(26)] bool RulerSplit { get; set; }
        [DispId(165)] string RulerText { get; set; }
        [DispId(175)] string RulerTitle { get; set; }
        [DispId(21)] uint SelectBackColor { [return: ComAliasName("stdole.OLE_COLOR")] get; [param: ComAliasName("stdole.OLE_COLOR")] set; }
        [DispId(22)] uint SelectForeColor { [return: ComAliasName("stdole.OLE_COLOR")] get; [param: ComAliasName("stdole.OLE_COLOR")] set; }
        [DispId(20)] short Selected { get; set; }
        [DispId(96)] bool SmallIcons { get; set; }
        [DispId(133)] CTSCHEDULELib.enumDayStart StartWeekDay { get; set; }
        [DispId(83)] bool TextIntoView { get; set; }
        [DispId(28)] short TimeDistance { get; set; }
        [DispId(30)] int TimeEnd { get; set; }
        [DispId(135)] short TimeLineBreak { get; set; }
        [DispId(134)] int TimeLineStart { get; set; }
        /// <summary>
        /// ctNormal, which is 0, is the only named value of enumLineType, which TodayLineWidth also
        /// uses; any other value is written as a cast from int, such as (enumLineType)1.
        /// </summary>
        [DispId(136)] CTSCHEDULELib.enumLineType TimeLineWidth { get; set; }
        [DispId(29)] int TimeStart { get; set; }
        [DispId(25)] CTSCHEDULELib.enumTimeType TimeType { get; set; }
        [DispId(151)] uint TipsBackColor { [return: ComAliasName("stdole.OLE_COLOR")] get; [param: ComAliasName("stdole.OLE_COLOR")] set; }
        [DispId(153)] short TipsDelay { get; set; }
        [DispId(159)] short TipsDistance { get; set; }
        [DispId(154)] stdole.StdFont TipsFont { [return: MarshalAs(UnmanagedType.Interface)] get; [param: MarshalAs(UnmanagedType.Interface)] set; }
        [DispId(152)] uint TipsForeColor { [return: ComAliasName("stdole.OLE_COLOR")] get; [param: ComAliasName("stdole.OLE_COLOR")] set; }
        [DispId(156)] CTSCHEDULELib.enumTipsPosn TipsPosition { get; set; }
        [DispId(158)] string TipsText { get; set; }
        [DispId(157)] CTSCHEDULELib.enumAlign TipsTextAlign { get; set; }
        [DispId(155)] CTSCHEDULELib.enumTipsType TipsType { get; set; }
        [DispId(13)] CTSCHEDULELib.enumAlign TitleAlign { get; set; }
        [DispId(8)] uint TitleBackColor { [return: ComAliasName("stdole.OLE_COLOR")] get; [param: ComAliasName("stdole.OLE_COLOR")] set; }
        [DispId(178)] uint TitleBackColorTo { [return: ComAliasName("stdole.OLE_COLOR")] get; [param: ComAliasName("stdole.OLE_COLOR")] set; }
        [DispId(11)] CTSCHEDULELib.enumBorder TitleBorder { get; set; }
        [DispId(10)] stdole.StdFont TitleFont { [return: MarshalAs(UnmanagedType.Interface)] get; [param: MarshalAs(UnmanagedType.Interface)] set; }
        [DispId(9)] uint TitleForeColor { [return: ComAliasName("stdole.OLE_COLOR")] get; [param: ComAliasName("stdole.OLE_COLOR")] set; }
        [DispId(7)] short TitleHeight { get; set; }
        [DispId(102)] CTSCHEDULELib.enumPosition TitlePosition { get; set; }
        [DispId(23)] short TitleXOffset { get; set; }
        [DispId(24)] short TitleYOffset { get; set; }
        [DispId(147)] bool TodayLine { get; set; }
        [DispId(148)] uint TodayLineColor { [return: ComAliasName("stdole.OLE_COLOR")] get; [param: ComAliasName("stdole.OLE_COLOR")] set; }
        [DispId(168)] short TodayLineSize { get; set; }
        [DispId(149)] CTSCHEDULELib.enumLineType TodayLineWidth { get; set; }
        [DispId(169)] short TopRow { get; set; }
        [DispId(71)] short UndoType { get; set; }
        [DispId(150)] bool UsePreLoad { get; set; }
        [DispId(164)] int ValueEnd { get; set; }
        [DispId(163)] int ValueStart { get; set; }
        [DispId(73)] bool VertReposition { get; set; }
        [DispId(72)] uint WeekendColor { [return: ComAliasName("stdole.OLE_COLOR")] get; [param: ComAliasName("stdole.OLE_COLOR")] set; }
        [DispId(92)] bool WeekendDates { get; set; }
        [DispId(82)] short Weekends { get; set; }
        [DispId(166)] CTSCHEDULELib.enumYearlyType YearlyType { get; set; }
        /// <summary>
        /// The window handle comes back as a 32-bit int; new IntPtr(value) turns it into the IntPtr
        /// that Control.FromHandle or a platform call expects.
        /// </summary>
        [DispId(-515)] int hWnd { get; set; }
        /// <summary>
        /// A C# interface cannot declare a named property that takes a parameter, so the indexed
        /// ColumnWidth property is written as two methods. get_ColumnWidth(n) reads the width of
        /// column n, and nIndex is a short, so it is bounded like the other 16-bit members.
        /// </summary>
        short get_ColumnWidth(short nIndex);
        /// <summary>
        /// set_ColumnWidth(n, w) writes w as the width of column n. p1 is the new value and comes
        /// after the index, because a COM property put takes its value as the last argument.
        /// </summary>
        void set_ColumnWidth(short nIndex, short p1);
    }
}
