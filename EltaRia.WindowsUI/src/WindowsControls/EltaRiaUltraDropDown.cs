namespace EltaRia.WindowsControls
{
    /// <summary>
    /// The program's drop-down for grid columns (a column's ValueList), bound to its business lists.
    /// </summary>
    public class EltaRiaUltraDropDown : Infragistics.Win.UltraWinGrid.UltraDropDown
    {
    }
}
