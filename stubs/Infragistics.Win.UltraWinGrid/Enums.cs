// Stand-in for the enumerations of the suite's grid library (Infragistics.Win.UltraWinGrid) that the
// program's forms, the Excel exporter and the grid designer name.
namespace Infragistics.Win.UltraWinGrid
{
	public enum Activation { AllowEdit, ActivateOnly, NoEdit, Disabled }
	public enum SelectType { Default, None, Single, Extended, SingleAutoDrag, ExtendedAutoDrag }
	public enum ScrollBounds { ScrollToLastItem, ScrollToFill }
	public enum ScrollStyle { Default, Deferred, Immediate }
	public enum HeaderClickAction { Default, Select, SortSingle, SortMulti, ExternalSortSingle, ExternalSortMulti }
	public enum CellClickAction { Default, Edit, RowSelect, CellSelect, EditAndSelectText }
	public enum RowSizing { Default, Fixed, Free, Sychronized, AutoFixed, AutoFree }
	public enum UltraComboStyle { DropDown, DropDownList }
	public enum AllowAddNew { Default, No, Yes, TabRepeat, FixedAddRowOnTop, FixedAddRowOnBottom }
	public enum AllowColMoving { Default, NotAllowed, WithinBand, WithinGroup }
	public enum AllowColSwapping { Default, NotAllowed, WithinBand, WithinGroup }
	public enum ColumnStyle { Default, Edit, EditButton, CheckBox, TriStateCheckBox, DropDown, DropDownList, DropDownValidate, Button, DropDownCalendar, Date, Time, DateTime, Integer, Double, Currency, Color, Image, URL }
	public enum RowFilterAction { Default, HideFilteredOutRows, DisableFilteredOutRows, AppearancesOnly }
	public enum CardStyle { StandardLabels, MergedLabels, Compressed, VariableHeight }
	public enum CardScrollbars { Default, None, Horizontal, Vertical }
	public enum ColumnAutoSizeMode { Default, None, VisibleRows, SiblingRowsOnly, AllRowsInBand }
	public enum VisibleRelation { First, Last, Next, Previous }
	public enum LabelPosition { Default, None, Top, Bottom, Left, Right, LabelOnly, LabelOnTop = Top, LabelOnBottom = Bottom, LabelOnLeft = Left, LabelOnRight = Right }
	public enum RowLayoutLabelStyle { Separate, WithCellData }
	public enum Case { Unchanged, Lower, Upper }
	public enum SummaryPosition { UseSummaryPositionColumn, Left, Center, Right }
	public enum ViewStyle { MultiBand, SingleBand }
	public enum ViewStyleBand { Vertical, Horizontal, OutlookGroupBy }
	[System.Flags]
	public enum PropertyCategories { Bands = 1, ColScrollRegions = 2, General = 4, Groups = 8, RowScrollRegions = 16, SortedColumns = 32, UnboundColumns = 64, ValueLists = 128, Summaries = 256, ColumnFilters = 512, AppearanceCollection = 1024, All = 2047 }
	[System.Flags]
	public enum GridItemType { Row = 1, Cell = 2, Column = 4, Header = 8 }
	public enum RowArea { Cell, RowSelector, AutoPreview }
}
