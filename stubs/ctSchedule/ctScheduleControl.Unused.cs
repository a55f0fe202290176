// Stand-in for the ctSchedule ActiveX scheduling control: the members of CTSCHEDULELib._DctSchedule
// that neither EltaRia's SchedulingControl nor the AxctSchedule wrapper's callers use. The interface
// requires them; each refuses.
using System;
using CTSCHEDULELib;

namespace ctSchedule
{
    public partial class ctScheduleControl
    {
        /// <summary>
        /// Builds the NotSupportedException that every explicit _DctSchedule member in this part of
        /// the class throws; each call creates a fresh exception, so no exception object is shared
        /// between calls. The real scheduling control carries out these methods and properties,
        /// such as deleting a time bar, moving a bar or reading and writing a file, and returns
        /// their results instead of throwing. Any code path here that reaches one of these members
        /// fails at once with this exception.
        /// </summary>
        private static Exception Unused()
        {
            return new NotSupportedException("The ctSchedule stand-in holds only the members that EltaRia uses.");
        }

        /// <summary>
        /// These members are explicit implementations of _DctSchedule, so they are reached only
        /// through a reference typed as that interface, not through a ctScheduleControl reference.
        /// Unlike the real control, none of them checks its index arguments, draws anything or
        /// returns a value. Every call throws from Unused, whatever arguments it gets.
        /// </summary>
        bool _DctSchedule.DeleteTimeBar(short nIndex, short nBar) { throw Unused(); }
        void _DctSchedule.BarStart(short nIndex, short nBar, int lTime, int lDate) { throw Unused(); }
        void _DctSchedule.BarEnd(short nIndex, short nBar, int lTime, int lDate) { throw Unused(); }
        void _DctSchedule.CancelSelect() { throw Unused(); }
        void _DctSchedule.BarMove(short nIndex, short nBar, int lTimeStart, int lTimeEnd, int lDateStart, int lDateEnd) { throw Unused(); }
        void _DctSchedule.AbortPrint() { throw Unused(); }
        bool _DctSchedule.DeleteItem(short nIndex) { throw Unused(); }
        bool _DctSchedule.Undo() { throw Unused(); }
        void _DctSchedule.CancelDrop() { throw Unused(); }
        short _DctSchedule.FindFirstItem(short nIndex, short nBar) { throw Unused(); }
        short _DctSchedule.FindNextItem(short nIndex, short nBar) { throw Unused(); }
        short _DctSchedule.FindFirstBar(short nIndex, short nBar, short nItem) { throw Unused(); }
        short _DctSchedule.FindNextBar(short nIndex, short nBar, short nItem) { throw Unused(); }
        void _DctSchedule.ReDraw(bool bScroll) { throw Unused(); }
        short _DctSchedule.KeyIDItem(string strText) { throw Unused(); }
        short _DctSchedule.KeyIDBar(string strText, short nIndex) { throw Unused(); }
        bool _DctSchedule.BarIsMilestone(short nIndex, short nBar) { throw Unused(); }
        void _DctSchedule.ClearColorBars() { throw Unused(); }
        bool _DctSchedule.DeleteColorBar(short nIndex) { throw Unused(); }
        void _DctSchedule.TimeScroll(int lDate, int lTime) { throw Unused(); }
        void _DctSchedule.StopTimer() { throw Unused(); }
        short _DctSchedule.AddImage(stdole.StdPicture picImage) { throw Unused(); }
        bool _DctSchedule.RemoveImage(short nIndex) { throw Unused(); }
        bool _DctSchedule.FirstLine(short nLine) { throw Unused(); }
        short _DctSchedule.DragOver(short nxPosn, short nyPosn, short nState) { throw Unused(); }
        short _DctSchedule.DragDrop(short nxPosn, short nyPosn) { throw Unused(); }
        short _DctSchedule.ctDragOver(short nxPosn, short nyPosn, short nState) { throw Unused(); }
        short _DctSchedule.ctDragDrop(short nxPosn, short nyPosn) { throw Unused(); }
        int _DctSchedule.DateAt(short nxPoint) { throw Unused(); }
        int _DctSchedule.TimeAt(short nxPoint) { throw Unused(); }
        short _DctSchedule.AddColumn(string strCaption, short nWidth) { throw Unused(); }
        short _DctSchedule.InsertColumn(string strCaption, short nWidth, short nIndex) { throw Unused(); }
        bool _DctSchedule.RemoveColumn(short nIndex) { throw Unused(); }
        short _DctSchedule.ColumnCount() { throw Unused(); }
        bool _DctSchedule.ClearColumns() { throw Unused(); }
        int _DctSchedule.Today() { throw Unused(); }
        short _DctSchedule.InsertItem(string strText, short nIndex) { throw Unused(); }
        bool _DctSchedule.WriteFile(string strFileName, short nFileInfo) { throw Unused(); }
        bool _DctSchedule.ReadFile(string strFileName, short nFileInfo) { throw Unused(); }
        string _DctSchedule.ReadXMLString(short strFileInfo) { throw Unused(); }
        /// <summary>
        /// The indexed get_ and set_ accessors throw in the same way. The real control reads or
        /// stores the per-item, per-bar, per-column or per-cell value. Here a setter keeps nothing
        /// and a getter returns nothing.
        /// </summary>
        void _DctSchedule.set_ItemText(short nIndex, string p1) { throw Unused(); }
        void _DctSchedule.set_BarTimeStart(short nIndex, short nBar, int p2) { throw Unused(); }
        void _DctSchedule.set_BarTimeEnd(short nIndex, short nBar, int p2) { throw Unused(); }
        void _DctSchedule.set_BarDateEnd(short nIndex, short nBar, int p2) { throw Unused(); }
        void _DctSchedule.set_BarDateStart(short nIndex, short nBar, int p2) { throw Unused(); }
        short _DctSchedule.get_MaxTimeBars(short nIndex) { throw Unused(); }
        void _DctSchedule.set_MaxTimeBars(short nIndex, short p1) { throw Unused(); }
        short _DctSchedule.get_BarStyle(short nIndex, short nBar) { throw Unused(); }
        uint _DctSchedule.get_BarBackColor(short nIndex, short nBar) { throw Unused(); }
        void _DctSchedule.set_BarBackColor(short nIndex, short nBar, uint p2) { throw Unused(); }
        uint _DctSchedule.get_BarForeColor(short nIndex, short nBar) { throw Unused(); }
        void _DctSchedule.set_BarForeColor(short nIndex, short nBar, uint p2) { throw Unused(); }
        uint _DctSchedule.get_StyleBackColor(short nIndex) { throw Unused(); }
        uint _DctSchedule.get_StyleForeColor(short nIndex) { throw Unused(); }
        short _DctSchedule.get_StyleStartImage(short nIndex) { throw Unused(); }
        short _DctSchedule.get_StyleStartYOffset(short nIndex) { throw Unused(); }
        void _DctSchedule.set_StyleStartYOffset(short nIndex, short p1) { throw Unused(); }
        short _DctSchedule.get_StyleEndImage(short nIndex) { throw Unused(); }
        short _DctSchedule.get_StyleEndXOffset(short nIndex) { throw Unused(); }
        void _DctSchedule.set_StyleEndXOffset(short nIndex, short p1) { throw Unused(); }
        short _DctSchedule.get_StyleEndYOffset(short nIndex) { throw Unused(); }
        void _DctSchedule.set_StyleEndYOffset(short nIndex, short p1) { throw Unused(); }
        short _DctSchedule.get_StyleStartXOffset(short nIndex) { throw Unused(); }
        void _DctSchedule.set_StyleStartXOffset(short nIndex, short p1) { throw Unused(); }
        bool _DctSchedule.get_StyleStartFront(short nIndex) { throw Unused(); }
        void _DctSchedule.set_StyleStartFront(short nIndex, bool p1) { throw Unused(); }
        bool _DctSchedule.get_StyleEndFront(short nIndex) { throw Unused(); }
        void _DctSchedule.set_StyleEndFront(short nIndex, bool p1) { throw Unused(); }
        short _DctSchedule.get_BarTextAlign(short nIndex, short nBar) { throw Unused(); }
        void _DctSchedule.set_BarKeyID(short nIndex, short nBar, string p2) { throw Unused(); }
        string _DctSchedule.get_ItemCargo(short nIndex) { throw Unused(); }
        void _DctSchedule.set_ItemCargo(short nIndex, string p1) { throw Unused(); }
        short _DctSchedule.get_StyleTextXOffset(short nIndex) { throw Unused(); }
        void _DctSchedule.set_StyleTextXOffset(short nIndex, short p1) { throw Unused(); }
        short _DctSchedule.get_StyleTextYOffset(short nIndex) { throw Unused(); }
        void _DctSchedule.set_StyleTextYOffset(short nIndex, short p1) { throw Unused(); }
        string _DctSchedule.get_CellText(short nIndex, short nColumn) { throw Unused(); }
        void _DctSchedule.set_CellText(short nIndex, short nColumn, string p2) { throw Unused(); }
        short _DctSchedule.get_StyleVOffset(short nIndex) { throw Unused(); }
        short _DctSchedule.get_StyleBarHeight(short nIndex) { throw Unused(); }
        bool _DctSchedule.get_StyleMilestone(short nIndex) { throw Unused(); }
        void _DctSchedule.set_StyleMilestone(short nIndex, bool p1) { throw Unused(); }
        int _DctSchedule.get_CBarDateStart(short nIndex) { throw Unused(); }
        void _DctSchedule.set_CBarDateStart(short nIndex, int p1) { throw Unused(); }
        int _DctSchedule.get_CBarDateEnd(short nIndex) { throw Unused(); }
        void _DctSchedule.set_CBarDateEnd(short nIndex, int p1) { throw Unused(); }
        int _DctSchedule.get_CBarTimeStart(short nIndex) { throw Unused(); }
        void _DctSchedule.set_CBarTimeStart(short nIndex, int p1) { throw Unused(); }
        int _DctSchedule.get_CBarTimeEnd(short nIndex) { throw Unused(); }
        void _DctSchedule.set_CBarTimeEnd(short nIndex, int p1) { throw Unused(); }
        uint _DctSchedule.get_CBarTimeColor(short nIndex) { throw Unused(); }
        void _DctSchedule.set_CBarTimeColor(short nIndex, uint p1) { throw Unused(); }
        bool _DctSchedule.get_ItemHeader(short nIndex) { throw Unused(); }
        void _DctSchedule.set_ItemHeader(short nIndex, bool p1) { throw Unused(); }
        bool _DctSchedule.get_ItemReadOnly(short nIndex) { throw Unused(); }
        void _DctSchedule.set_ItemReadOnly(short nIndex, bool p1) { throw Unused(); }
        stdole.StdPicture _DctSchedule.get_ListImage(short nIndex) { throw Unused(); }
        void _DctSchedule.set_ListImage(short nIndex, stdole.StdPicture p1) { throw Unused(); }
        string _DctSchedule.get_BarCargo(short nIndex, short nBar) { throw Unused(); }
        void _DctSchedule.set_BarCargo(short nIndex, short nBar, string p2) { throw Unused(); }
        uint _DctSchedule.get_ItemBackColor(short nIndex) { throw Unused(); }
        void _DctSchedule.set_ItemBackColor(short nIndex, uint p1) { throw Unused(); }
        uint _DctSchedule.get_ItemForeColor(short nIndex) { throw Unused(); }
        void _DctSchedule.set_ItemForeColor(short nIndex, uint p1) { throw Unused(); }
        short _DctSchedule.get_CellPicture(short nIndex, short nColumn) { throw Unused(); }
        void _DctSchedule.set_CellPicture(short nIndex, short nColumn, short p2) { throw Unused(); }
        short _DctSchedule.get_CellPicSelect(short nIndex, short nColumn) { throw Unused(); }
        void _DctSchedule.set_CellPicSelect(short nIndex, short nColumn, short p2) { throw Unused(); }
        short _DctSchedule.get_CBarIndex(short nIndex) { throw Unused(); }
        void _DctSchedule.set_CBarIndex(short nIndex, short p1) { throw Unused(); }
        short _DctSchedule.get_ColumnTextAlign(short nIndex) { throw Unused(); }
        void _DctSchedule.set_ColumnTextAlign(short nIndex, short p1) { throw Unused(); }
        short _DctSchedule.get_ColumnPictureAlign(short nIndex) { throw Unused(); }
        void _DctSchedule.set_ColumnPictureAlign(short nIndex, short p1) { throw Unused(); }
        short _DctSchedule.get_ColumnCheckAlign(short nIndex) { throw Unused(); }
        void _DctSchedule.set_ColumnCheckAlign(short nIndex, short p1) { throw Unused(); }
        short _DctSchedule.get_ColumnPicture(short nIndex) { throw Unused(); }
        void _DctSchedule.set_ColumnPicture(short nIndex, short p1) { throw Unused(); }
        short _DctSchedule.get_ColumnCheckBox(short nIndex) { throw Unused(); }
        void _DctSchedule.set_ColumnCheckBox(short nIndex, short p1) { throw Unused(); }
        bool _DctSchedule.get_ColumnLock(short nIndex) { throw Unused(); }
        void _DctSchedule.set_ColumnLock(short nIndex, bool p1) { throw Unused(); }
        uint _DctSchedule.get_ColumnBackColor(short nIndex) { throw Unused(); }
        void _DctSchedule.set_ColumnBackColor(short nIndex, uint p1) { throw Unused(); }
        uint _DctSchedule.get_ColumnForeColor(short nIndex) { throw Unused(); }
        void _DctSchedule.set_ColumnForeColor(short nIndex, uint p1) { throw Unused(); }
        string _DctSchedule.get_ColumnText(short nIndex) { throw Unused(); }
        void _DctSchedule.set_ColumnText(short nIndex, string p1) { throw Unused(); }
        short _DctSchedule.get_ColumnHeaderAlign(short nIndex) { throw Unused(); }
        void _DctSchedule.set_ColumnHeaderAlign(short nIndex, short p1) { throw Unused(); }
        short _DctSchedule.get_CellCheck(short nIndex, short nColumn) { throw Unused(); }
        void _DctSchedule.set_CellCheck(short nIndex, short nColumn, short p2) { throw Unused(); }
        uint _DctSchedule.get_CellBackColor(short nIndex, short nColumn) { throw Unused(); }
        void _DctSchedule.set_CellBackColor(short nIndex, short nColumn, uint p2) { throw Unused(); }
        uint _DctSchedule.get_CellForeColor(short nIndex, short nColumn) { throw Unused(); }
        void _DctSchedule.set_CellForeColor(short nIndex, short nColumn, uint p2) { throw Unused(); }
        short _DctSchedule.get_CellFont(short nIndex, short nColumn) { throw Unused(); }
        void _DctSchedule.set_CellFont(short nIndex, short nColumn, short p2) { throw Unused(); }
        short _DctSchedule.get_ItemFont(short nIndex) { throw Unused(); }
        void _DctSchedule.set_ItemFont(short nIndex, short p1) { throw Unused(); }
        short _DctSchedule.get_StyleFillType(short nIndex) { throw Unused(); }
        uint _DctSchedule.get_StyleGradColorFrom(short nIndex) { throw Unused(); }
        uint _DctSchedule.get_StyleGradColorTo(short nIndex) { throw Unused(); }
        short _DctSchedule.get_BarStartImage(short nIndex, short nBar) { throw Unused(); }
        void _DctSchedule.set_BarStartImage(short nIndex, short nBar, short p2) { throw Unused(); }
        short _DctSchedule.get_BarEndImage(short nIndex, short nBar) { throw Unused(); }
        void _DctSchedule.set_BarEndImage(short nIndex, short nBar, short p2) { throw Unused(); }
        bool _DctSchedule.get_BarReadOnly(short nIndex, short nBar) { throw Unused(); }
        void _DctSchedule.set_BarReadOnly(short nIndex, short nBar, bool p2) { throw Unused(); }
        uint _DctSchedule.get_StyleBorderColor(short nIndex) { throw Unused(); }
        uint _DctSchedule.get_BarBorderColor(short nIndex, short nBar) { throw Unused(); }
        void _DctSchedule.set_BarBorderColor(short nIndex, short nBar, uint p2) { throw Unused(); }
        short _DctSchedule.get_BarFillType(short nIndex, short nBar) { throw Unused(); }
        short _DctSchedule.get_CBarLineWidth(short nIndex) { throw Unused(); }
        void _DctSchedule.set_CBarLineWidth(short nIndex, short p1) { throw Unused(); }
        bool _DctSchedule.get_ItemLoaded(short nIndex) { throw Unused(); }
        void _DctSchedule.set_ItemLoaded(short nIndex, bool p1) { throw Unused(); }
        string _DctSchedule.get_BarSubText(short nIndex, short nBar) { throw Unused(); }
        void _DctSchedule.set_BarSubText(short nIndex, short nBar, string p2) { throw Unused(); }
        short _DctSchedule.get_BarFont(short nIndex, short nBar) { throw Unused(); }
        void _DctSchedule.set_BarFont(short nIndex, short nBar, short p2) { throw Unused(); }
        short _DctSchedule.get_StyleFont(short nIndex) { throw Unused(); }
        void _DctSchedule.set_StyleFont(short nIndex, short p1) { throw Unused(); }
        bool _DctSchedule.get_ListHeader(short nIndex) { throw Unused(); }
        void _DctSchedule.set_ListHeader(short nIndex, bool p1) { throw Unused(); }
        bool _DctSchedule.get_ListReadOnly(short nIndex) { throw Unused(); }
        void _DctSchedule.set_ListReadOnly(short nIndex, bool p1) { throw Unused(); }
        uint _DctSchedule.get_ListItemBackColor(short nIndex) { throw Unused(); }
        void _DctSchedule.set_ListItemBackColor(short nIndex, uint p1) { throw Unused(); }
        uint _DctSchedule.get_ListItemForeColor(short nIndex) { throw Unused(); }
        void _DctSchedule.set_ListItemForeColor(short nIndex, uint p1) { throw Unused(); }
        string _DctSchedule.get_ListText(short nIndex) { throw Unused(); }
        void _DctSchedule.set_ListText(short nIndex, string p1) { throw Unused(); }
        int _DctSchedule.get_BarValueStart(short nIndex, short nBar) { throw Unused(); }
        void _DctSchedule.set_BarValueStart(short nIndex, short nBar, int p2) { throw Unused(); }
        int _DctSchedule.get_BarValueEnd(short nIndex, short nBar) { throw Unused(); }
        void _DctSchedule.set_BarValueEnd(short nIndex, short nBar, int p2) { throw Unused(); }
        short _DctSchedule.get_Page(short nPageNum) { throw Unused(); }
        void _DctSchedule.set_Page(short nPageNum, short p1) { throw Unused(); }
        void _DctSchedule.AboutBox() { throw Unused(); }
        /// <summary>
        /// Both the getter and the setter of each simple property throw. The real control keeps
        /// these settings and gives back what was set. Here even reading a property's default value
        /// fails.
        /// </summary>
        bool _DctSchedule.AdjustOnMove { get { throw Unused(); } set { throw Unused(); } }
        uint _DctSchedule.AltListColorEven { get { throw Unused(); } set { throw Unused(); } }
        uint _DctSchedule.AltListColorOdd { get { throw Unused(); } set { throw Unused(); } }
        bool _DctSchedule.AltListColors { get { throw Unused(); } set { throw Unused(); } }
        short _DctSchedule.AltListItems { get { throw Unused(); } set { throw Unused(); } }
        uint _DctSchedule.AltSchedColorEven { get { throw Unused(); } set { throw Unused(); } }
        uint _DctSchedule.AltSchedColorOdd { get { throw Unused(); } set { throw Unused(); } }
        bool _DctSchedule.AltSchedColors { get { throw Unused(); } set { throw Unused(); } }
        short _DctSchedule.AltSchedItems { get { throw Unused(); } set { throw Unused(); } }
        stdole.StdPicture _DctSchedule.BackImage { get { throw Unused(); } set { throw Unused(); } }
        uint _DctSchedule.BarDateTextColor { get { throw Unused(); } set { throw Unused(); } }
        short _DctSchedule.BarMinSize { get { throw Unused(); } set { throw Unused(); } }
        uint _DctSchedule.BarSelectBackColor { get { throw Unused(); } set { throw Unused(); } }
        uint _DctSchedule.BarSelectBorderColor { get { throw Unused(); } set { throw Unused(); } }
        bool _DctSchedule.BarSelectFocus { get { throw Unused(); } set { throw Unused(); } }
        uint _DctSchedule.BarSelectForeColor { get { throw Unused(); } set { throw Unused(); } }
        bool _DctSchedule.BarTextWrap { get { throw Unused(); } set { throw Unused(); } }
        uint _DctSchedule.BorderColor { get { throw Unused(); } set { throw Unused(); } }
        CTSCHEDULELib.enumBorder _DctSchedule.BorderType { get { throw Unused(); } set { throw Unused(); } }
        short _DctSchedule.CBarCount { get { throw Unused(); } set { throw Unused(); } }
        stdole.StdPicture _DctSchedule.CheckPicDisabled { get { throw Unused(); } set { throw Unused(); } }
        stdole.StdPicture _DctSchedule.CheckPicDown { get { throw Unused(); } set { throw Unused(); } }
        stdole.StdPicture _DctSchedule.CheckPicUp { get { throw Unused(); } set { throw Unused(); } }
        short _DctSchedule.CheckXOffset { get { throw Unused(); } set { throw Unused(); } }
        short _DctSchedule.CheckYOffset { get { throw Unused(); } set { throw Unused(); } }
        short _DctSchedule.ConflictOffset { get { throw Unused(); } set { throw Unused(); } }
        int _DctSchedule.ControlPointer { get { throw Unused(); } set { throw Unused(); } }
        short _DctSchedule.DateOffset { get { throw Unused(); } set { throw Unused(); } }
        bool _DctSchedule.DatesInBars { get { throw Unused(); } set { throw Unused(); } }
        bool _DctSchedule.DisplaySubText { get { throw Unused(); } set { throw Unused(); } }
        bool _DctSchedule.FillList { get { throw Unused(); } set { throw Unused(); } }
        short _DctSchedule.HeightOffset { get { throw Unused(); } set { throw Unused(); } }
        CTSCHEDULELib.enumHorzScroll _DctSchedule.HorzScrollType { get { throw Unused(); } set { throw Unused(); } }
        short _DctSchedule.ImageListCount { get { throw Unused(); } set { throw Unused(); } }
        CTSCHEDULELib.enumImagePosn _DctSchedule.ImagePosition { get { throw Unused(); } set { throw Unused(); } }
        uint _DctSchedule.ItemHeaderColor { get { throw Unused(); } set { throw Unused(); } }
        stdole.StdFont _DctSchedule.ItemHeaderFont { get { throw Unused(); } set { throw Unused(); } }
        CTSCHEDULELib.enumAlign _DctSchedule.ListAlign { get { throw Unused(); } set { throw Unused(); } }
        uint _DctSchedule.ListBackColor { get { throw Unused(); } set { throw Unused(); } }
        uint _DctSchedule.ListBarColor { get { throw Unused(); } set { throw Unused(); } }
        short _DctSchedule.ListBarWidth { get { throw Unused(); } set { throw Unused(); } }
        CTSCHEDULELib.enumBorder _DctSchedule.ListBorder { get { throw Unused(); } set { throw Unused(); } }
        stdole.StdFont _DctSchedule.ListFont { get { throw Unused(); } set { throw Unused(); } }
        uint _DctSchedule.ListForeColor { get { throw Unused(); } set { throw Unused(); } }
        short _DctSchedule.ListIndent { get { throw Unused(); } set { throw Unused(); } }
        short _DctSchedule.ListIndex { get { throw Unused(); } set { throw Unused(); } }
        short _DctSchedule.ListWidth { get { throw Unused(); } set { throw Unused(); } }
        bool _DctSchedule.LockListBar { get { throw Unused(); } set { throw Unused(); } }
        int _DctSchedule.MajorValue { get { throw Unused(); } set { throw Unused(); } }
        bool _DctSchedule.MaskBitmap { get { throw Unused(); } set { throw Unused(); } }
        uint _DctSchedule.MaskColor { get { throw Unused(); } set { throw Unused(); } }
        CTSCHEDULELib.enumMonthlyType _DctSchedule.MonthlyType { get { throw Unused(); } set { throw Unused(); } }
        uint _DctSchedule.OverlapColor { get { throw Unused(); } set { throw Unused(); } }
        bool _DctSchedule.OverlapLines { get { throw Unused(); } set { throw Unused(); } }
        short _DctSchedule.OverlapWidth { get { throw Unused(); } set { throw Unused(); } }
        short _DctSchedule.PageXOffset { get { throw Unused(); } set { throw Unused(); } }
        short _DctSchedule.PageYOffset { get { throw Unused(); } set { throw Unused(); } }
        CTSCHEDULELib.enumAlign _DctSchedule.PicAlign { get { throw Unused(); } set { throw Unused(); } }
        short _DctSchedule.PicMaxWidth { get { throw Unused(); } set { throw Unused(); } }
        short _DctSchedule.PicXOffset { get { throw Unused(); } set { throw Unused(); } }
        short _DctSchedule.PicYOffset { get { throw Unused(); } set { throw Unused(); } }
        uint _DctSchedule.PreColumnBackColor { get { throw Unused(); } set { throw Unused(); } }
        CTSCHEDULELib.enumBorder _DctSchedule.PreColumnBorder { get { throw Unused(); } set { throw Unused(); } }
        stdole.StdFont _DctSchedule.PreColumnFont { get { throw Unused(); } set { throw Unused(); } }
        uint _DctSchedule.PreColumnForeColor { get { throw Unused(); } set { throw Unused(); } }
        stdole.StdPicture _DctSchedule.PreColumnPicture { get { throw Unused(); } set { throw Unused(); } }
        CTSCHEDULELib.enumPreColumn _DctSchedule.PreColumnType { get { throw Unused(); } set { throw Unused(); } }
        short _DctSchedule.PreColumnWidth { get { throw Unused(); } set { throw Unused(); } }
        uint _DctSchedule.PreSelectBackColor { get { throw Unused(); } set { throw Unused(); } }
        CTSCHEDULELib.enumBorder _DctSchedule.PreSelectBorder { get { throw Unused(); } set { throw Unused(); } }
        uint _DctSchedule.PreSelectForeColor { get { throw Unused(); } set { throw Unused(); } }
        bool _DctSchedule.PrintAltSchedColors { get { throw Unused(); } set { throw Unused(); } }
        bool _DctSchedule.PrintColorBars { get { throw Unused(); } set { throw Unused(); } }
        string _DctSchedule.PrintFooter { get { throw Unused(); } set { throw Unused(); } }
        string _DctSchedule.PrintPageText { get { throw Unused(); } set { throw Unused(); } }
        CTSCHEDULELib.enumAlign _DctSchedule.PrintTitleAlign { get { throw Unused(); } set { throw Unused(); } }
        stdole.StdFont _DctSchedule.PrintTitleFont { get { throw Unused(); } set { throw Unused(); } }
        bool _DctSchedule.PrintWeekendColor { get { throw Unused(); } set { throw Unused(); } }
        uint _DctSchedule.RulerBackColor { get { throw Unused(); } set { throw Unused(); } }
        uint _DctSchedule.RulerBackColorTo { get { throw Unused(); } set { throw Unused(); } }
        CTSCHEDULELib.enumBorder _DctSchedule.RulerBorder { get { throw Unused(); } set { throw Unused(); } }
        short _DctSchedule.RulerDaySize { get { throw Unused(); } set { throw Unused(); } }
        bool _DctSchedule.RulerDays { get { throw Unused(); } set { throw Unused(); } }
        CTSCHEDULELib.enumFillType _DctSchedule.RulerFillType { get { throw Unused(); } set { throw Unused(); } }
        uint _DctSchedule.RulerForeColor { get { throw Unused(); } set { throw Unused(); } }
        uint _DctSchedule.RulerLineColor { get { throw Unused(); } set { throw Unused(); } }
        bool _DctSchedule.RulerSplit { get { throw Unused(); } set { throw Unused(); } }
        string _DctSchedule.RulerText { get { throw Unused(); } set { throw Unused(); } }
        string _DctSchedule.RulerTitle { get { throw Unused(); } set { throw Unused(); } }
        uint _DctSchedule.SelectBackColor { get { throw Unused(); } set { throw Unused(); } }
        uint _DctSchedule.SelectForeColor { get { throw Unused(); } set { throw Unused(); } }
        short _DctSchedule.Selected { get { throw Unused(); } set { throw Unused(); } }
        bool _DctSchedule.SmallIcons { get { throw Unused(); } set { throw Unused(); } }
        CTSCHEDULELib.enumDayStart _DctSchedule.StartWeekDay { get { throw Unused(); } set { throw Unused(); } }
        short _DctSchedule.TimeDistance { get { throw Unused(); } set { throw Unused(); } }
        short _DctSchedule.TimeLineBreak { get { throw Unused(); } set { throw Unused(); } }
        CTSCHEDULELib.enumTimeType _DctSchedule.TimeType { get { throw Unused(); } set { throw Unused(); } }
        uint _DctSchedule.TipsBackColor { get { throw Unused(); } set { throw Unused(); } }
        short _DctSchedule.TipsDistance { get { throw Unused(); } set { throw Unused(); } }
        stdole.StdFont _DctSchedule.TipsFont { get { throw Unused(); } set { throw Unused(); } }
        uint _DctSchedule.TipsForeColor { get { throw Unused(); } set { throw Unused(); } }
        CTSCHEDULELib.enumTipsPosn _DctSchedule.TipsPosition { get { throw Unused(); } set { throw Unused(); } }
        string _DctSchedule.TipsText { get { throw Unused(); } set { throw Unused(); } }
        CTSCHEDULELib.enumAlign _DctSchedule.TipsTextAlign { get { throw Unused(); } set { throw Unused(); } }
        CTSCHEDULELib.enumTipsType _DctSchedule.TipsType { get { throw Unused(); } set { throw Unused(); } }
        CTSCHEDULELib.enumAlign _DctSchedule.TitleAlign { get { throw Unused(); } set { throw Unused(); } }
        uint _DctSchedule.TitleBackColor { get { throw Unused(); } set { throw Unused(); } }
        uint _DctSchedule.TitleBackColorTo { get { throw Unused(); } set { throw Unused(); } }
        CTSCHEDULELib.enumBorder _DctSchedule.TitleBorder { get { throw Unused(); } set { throw Unused(); } }
        stdole.StdFont _DctSchedule.TitleFont { get { throw Unused(); } set { throw Unused(); } }
        uint _DctSchedule.TitleForeColor { get { throw Unused(); } set { throw Unused(); } }
        short _DctSchedule.TitleHeight { get { throw Unused(); } set { throw Unused(); } }
        CTSCHEDULELib.enumPosition _DctSchedule.TitlePosition { get { throw Unused(); } set { throw Unused(); } }
        short _DctSchedule.TitleXOffset { get { throw Unused(); } set { throw Unused(); } }
        short _DctSchedule.TitleYOffset { get { throw Unused(); } set { throw Unused(); } }
        bool _DctSchedule.TodayLine { get { throw Unused(); } set { throw Unused(); } }
        uint _DctSchedule.TodayLineColor { get { throw Unused(); } set { throw Unused(); } }
        short _DctSchedule.TodayLineSize { get { throw Unused(); } set { throw Unused(); } }
        CTSCHEDULELib.enumLineType _DctSchedule.TodayLineWidth { get { throw Unused(); } set { throw Unused(); } }
        short _DctSchedule.TopRow { get { throw Unused(); } set { throw Unused(); } }
        short _DctSchedule.UndoType { get { throw Unused(); } set { throw Unused(); } }
        bool _DctSchedule.UsePreLoad { get { throw Unused(); } set { throw Unused(); } }
        int _DctSchedule.ValueEnd { get { throw Unused(); } set { throw Unused(); } }
        int _DctSchedule.ValueStart { get { throw Unused(); } set { throw Unused(); } }
        bool _DctSchedule.VertReposition { get { throw Unused(); } set { throw Unused(); } }
        uint _DctSchedule.WeekendColor { get { throw Unused(); } set { throw Unused(); } }
        bool _DctSchedule.WeekendDates { get { throw Unused(); } set { throw Unused(); } }
        short _DctSchedule.Weekends { get { throw Unused(); } set { throw Unused(); } }
        CTSCHEDULELib.enumYearlyType _DctSchedule.YearlyType { get { throw Unused(); } set { throw Unused(); } }
        int _DctSchedule.hWnd { get { throw Unused(); } set { throw Unused(); } }
        stdole.StdFont _DctSchedule.FontIndex1 { get { throw Unused(); } set { throw Unused(); } }
        stdole.StdFont _DctSchedule.FontIndex2 { get { throw Unused(); } set { throw Unused(); } }
        stdole.StdFont _DctSchedule.FontIndex3 { get { throw Unused(); } set { throw Unused(); } }
        stdole.StdFont _DctSchedule.FontIndex4 { get { throw Unused(); } set { throw Unused(); } }
        short _DctSchedule.get_ColumnWidth(short nIndex) { throw Unused(); }
        void _DctSchedule.set_ColumnWidth(short nIndex, short p1) { throw Unused(); }
    }
}
