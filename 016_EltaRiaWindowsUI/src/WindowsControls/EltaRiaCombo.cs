namespace EltaRia.WindowsControls
{
    /// <summary>
    /// The program's drop-down list of plain values (times, statuses, tables), bound to its business lists.
    /// </summary>
    public class EltaRiaCombo : System.Windows.Forms.ComboBox
    {
    }
}
