namespace Infragistics.Win.UltraWinGrid.ExcelExport
{
}
