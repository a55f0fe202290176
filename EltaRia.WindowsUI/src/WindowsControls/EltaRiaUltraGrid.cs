namespace EltaRia.WindowsControls
{
    /// <summary>
    /// The program's grid of its business lists.
    /// </summary>
    public class EltaRiaUltraGrid : Infragistics.Win.UltraWinGrid.UltraGrid
    {
    }
}
