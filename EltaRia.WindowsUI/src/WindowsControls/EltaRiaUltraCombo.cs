namespace EltaRia.WindowsControls
{
    /// <summary>
    /// The program's multi-column combo, bound to its business lists.
    /// </summary>
    public class EltaRiaUltraCombo : Infragistics.Win.UltraWinGrid.UltraCombo
    {
    }
}
