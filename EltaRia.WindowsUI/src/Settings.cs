namespace EltaRia.Settings
{
    /// <summary>
    /// The main view that MainForm shows, chosen in the navigation pane or the Go menu; the New
    /// button adds an item of its kind.
    /// </summary>
    public enum SelectedView
    {
        Scheduling,
        Projects,
        Clients,
        Resources,
        Reports
    }

    /// <summary>
    /// The span of days that the scheduling view and the month calendar show.
    /// </summary>
    public enum ScheduleView
    {
        Day,
        WorkWeek,
        Week,
        Month,
        Year
    }
}
