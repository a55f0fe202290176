namespace EltaRia.WindowsControls
{
    /// <summary>
    /// The program's date picker, bound to the dates of its business objects.
    /// </summary>
    public class EltaRiaUltraCalendarCombo : Infragistics.Win.UltraWinSchedule.UltraCalendarCombo
    {
    }
}
