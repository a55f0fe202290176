/*
 * A Windows Forms control that stacks two timelines in a split container: the upper one shows
 * bookings per schedulable resource, and the lower one shows client projects one year earlier. The
 * constructor loads the practice, sets both date ranges, builds bar styles (saving the style
 * indices back to the project and leave types), then fills both timelines. Toolbar clicks go
 * through HandleMenuClick, which changes the view field and asks the main form to redraw. Mouse
 * events on the upper timeline turn bar positions into start and end times, open booking forms
 * through MainForm.Instance, and then reload the timeline. _isLoading silences bar events during
 * reloads, and the hover and right-click fields carry row and bar positions to the menu handlers.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using Infragistics.Win.UltraWinToolbars;
using EltaRia.Settings;
using Resources=EltaRia.WindowsUI.Properties.Resources;
using EltaRia.BusinessLayer;
using EltaRia.BusinessLayer.Admin;
using System.ComponentModel;
using Csla;


namespace EltaRia.WindowsUI
{
    /// <summary>
    /// Shows the resource schedule and, optionally, last year's client schedule
    /// </summary>
    public class SchedulingControl : WinPart
    {
        /// <summary>
        /// Start and end of the range that the upper schedule shows, set by SetView.
        /// </summary>
        private ScheduleView _scheduleView;
        /// <summary>
        /// These are the dates last passed to SetView. ShowPrintDialog puts them in the print
        /// subtitle, and ShowProjectLogForm passes them to the notes form.
        /// </summary>
        private DateTime _startDate;
        private DateTime _endDate;
        /// <summary>
        /// True while the schedules are filled from code. BarAdded and BarChanged skip their work
        /// while it is set, so bars added during loading do not open booking forms.
        /// </summary>
        private bool _isLoading;
        /// <summary>
        /// Row and bar of the last right-clicked bar. The context menu handlers act on these, not
        /// on the bar under the pointer when the item is clicked.
        /// </summary>
        private short _selectedBarIndex;
        private short _selectedBar;

        /// <summary>
        /// Last pointer position over mainSchedule. The bar context menu is shown here because
        /// BarRightClick carries no coordinates.
        /// </summary>
        private Point _mousePoint;
        /// <summary>
        /// ResourceStart and ResourceEnd, read through Practice, are minutes after midnight that
        /// AddMinutes adds to a date. For example, 480 gives 08:00 and 1020 gives 17:00.
        /// </summary>
        private Practice _practice;

        /// <summary>
        /// Bar and row under the pointer, from the last ScheduleOver event. ScheduleClick uses them
        /// to tell an empty row area from a bar.
        /// </summary>
        private short _overBar;
        /// <summary>
        /// The row menu handlers also read _overIndex, and they take the resource Id from that
        /// row's ItemData.
        /// </summary>
        private short _overIndex;

        /// <summary>
        /// Owns the toolbar manager, image list and both context menus. Dispose releases them
        /// through it.
        /// </summary>
        private System.ComponentModel.IContainer components;
        private Infragistics.Win.UltraWinToolbars.UltraToolbarsDockArea _SchedulingControl_Toolbars_Dock_Area_Left;
        private Infragistics.Win.UltraWinToolbars.UltraToolbarsDockArea _SchedulingControl_Toolbars_Dock_Area_Right;
        private Infragistics.Win.UltraWinToolbars.UltraToolbarsDockArea _SchedulingControl_Toolbars_Dock_Area_Top;
        private Infragistics.Win.UltraWinToolbars.UltraToolbarsDockArea _SchedulingControl_Toolbars_Dock_Area_Bottom;
        private System.Windows.Forms.ImageList mainImageList;
        private System.Windows.Forms.SaveFileDialog saveImageDialog;
        private System.Windows.Forms.ContextMenuStrip contextMenu;
        private System.Windows.Forms.ToolStripMenuItem bringToFrontMenu;
        private System.Windows.Forms.ToolStripMenuItem sendToBackMenu;
        private System.Windows.Forms.ToolStripSeparator separatorOne;
        private System.Windows.Forms.ToolStripMenuItem projectLogMenu;
        public Infragistics.Win.UltraWinToolbars.UltraToolbarsManager scheduleToolbar;
        private System.Windows.Forms.ContextMenuStrip scheduleContextMenu;
        private System.Windows.Forms.ToolStripMenuItem scheduleProjectMenu;
        private System.Windows.Forms.ToolStripMenuItem scheduleTimeOffMenu;
        private System.Windows.Forms.ToolStripMenuItem emailClientMenu;
        private System.Windows.Forms.ToolStripMenuItem projectMenu;
        /// <summary>
        /// Panel1 holds mainSchedule and Panel2 holds mainScheduleLastYear. Collapsing Panel2 is
        /// how the lower pane is hidden.
        /// </summary>
        private System.Windows.Forms.SplitContainer ScheduleSplit;
        /// <summary>
        /// InitializeComponent wires every mouse and bar event only to this control.
        /// mainScheduleLastYear has no handlers, so the lower pane only displays.
        /// </summary>
        private AxCTSCHEDULELib.AxctSchedule mainSchedule;
        private AxCTSCHEDULELib.AxctSchedule mainScheduleLastYear;
        private System.Windows.Forms.Panel SchedulingControl_Fill_Panel;
        private System.Windows.Forms.Panel panel1;


        /// <summary>
        /// Setting Day checks the Day toolbar button. Other values change only the field and leave
        /// the toolbar state as it is.
        /// </summary>
        public ScheduleView ScheduleView
        {
            get { return _scheduleView; }
            set 
            {
                // The setter does not recompute any range. SetView and SetLastYearView both switch
                // on _scheduleView, so the timeline changes only when one of them runs after this.
                if (value == ScheduleView.Day)
                {
                    (scheduleToolbar.Tools["viewDay"] as StateButtonTool).Checked = true;

                }

                _scheduleView = value;

                
            }
        }
        /// <summary>
        /// Setting StartDate or EndDate changes only the field. The timeline keeps its range, and
        /// the next SetView call overwrites both values.
        /// </summary>
        public DateTime StartDate
        {
            get { return _startDate; }
            set { _startDate = value; }
        }
        public DateTime EndDate
        {
            get { return _endDate; }
            set { _endDate = value; }
        }

        public EltaRia.BusinessLayer.Practice Practice
        {
            get { return _practice; }
            set { _practice = value; }
        }

        /// <summary>
        /// The order matters. The ranges are set first, then bar styles are built, because the
        /// display methods give each bar a style index that SetTimeBarStyles assigns.
        /// SetLastYearView keeps last year's range to itself, so the date fields hold this year's.
        /// </summary>
        public SchedulingControl()
        {
            // This must run first, because every later step in the constructor reads or fills
            // controls it creates.
            InitializeComponent();

            // The practice is loaded before SetView, whose Day branch passes the practice's
            // working hours.
            _practice = Practice.GetPractice();
            // _scheduleView still holds its default enum value here, so each switch picks
            // whichever case matches that value. With no match, the range stays as the control was
            // designed.
            SetView(DateTime.Today, DateTime.Today);
            SetLastYearView(DateTime.Today, DateTime.Today);
            SetTimeBarStyles();

            DisplaySchedule();
            DisplayLastYearSchedule();

            // The last-year pane starts hidden. The "viewLastYear" button toggles it.
            ScheduleSplit.Panel2Collapsed = true;
            // Security runs after the schedules are filled. It affects only the upper control, so
            // the lower pane stays enabled.
            ApplyFrontEndSecurity();
        }

        /// <summary>
        /// Users who may not edit projects get a disabled timeline, so they cannot add, drag or
        /// open bars.
        /// </summary>
        private void ApplyFrontEndSecurity()
        {
            // The permission is checked once, at construction. Nothing later in this control
            // checks it again or re-enables the schedule.
            mainSchedule.Enabled = EltaRia.BusinessLayer.Project.CanEditObject();
        }

        /// <summary>
        /// Rebuilds the resource timeline from scratch. Any exception is shown as a message rather
        /// than thrown, and _isLoading is cleared afterwards either way.
        /// </summary>
        public void DisplaySchedule()
        {
            // This is set before ClearSchedule, so BarAdded and BarChanged ignore any events the
            // control raises while it is emptied and refilled.
            _isLoading = true;

            try
            {
                // Rows, bars and colour bands are all wiped, so calling this repeatedly rebuilds
                // the timeline rather than adding duplicate rows.
                mainSchedule.ClearSchedule();

                // The practice is fetched again here instead of read from _practice. A negative
                // colour value makes Convert.ToUInt32 throw OverflowException, which the catch
                // below shows, and no rows are added.
                int publicHolidayColor = Practice.GetPractice().PublicHolidayColor;

                PublicHolidays holidays = PublicHolidays.GetPublicHolidays();
                foreach (PublicHoliday holiday in holidays)
                {
                    // A holiday is marked as a colour band from its date to the next day, so it
                    // covers the whole day.
                    DateTime nextDay = Convert.ToDateTime(holiday.StartDate).AddDays(1);
                    // For a holiday on 25 Dec, the band's dates run from 25 Dec to 26 Dec. Both
                    // time arguments come from the holiday's own start value.
                    mainSchedule.AddColorBar(ScheduleControl.GetBarTime(holiday.StartDate.ToString()), ScheduleControl.GetBarTime(holiday.StartDate.ToString()),
                        ScheduleControl.GetBarDate(holiday.StartDate.ToString()), ScheduleControl.GetBarDate(nextDay.ToString()),
                        Convert.ToUInt32(publicHolidayColor), 0);

                }

                // Populate the schedule
                ResourceList resources = ResourceList.GetResourceList();

                // Sort the resources
                SortedBindingList<ResourceInfo> sortedResources = new SortedBindingList<ResourceInfo>(resources);
                // Rows appear in first-name order. Each row's ItemData holds the resource Id, and
                // the booking forms read it back.
                sortedResources.ApplySort("FirstName", ListSortDirection.Ascending);
                

                // The resource's position in this sorted list decides its row index. AddItem
                // returns that index, and the bars below are attached to it.
                foreach (ResourceInfo item in sortedResources)
                {
                    // Resources that are not schedulable get no row at all.
                    if (item.Schedulable)
                    {
                        short itemIndex;
                        // The returned short is the row index that every bar call below and the
                        // row menu handlers use.
                        itemIndex = mainSchedule.AddItem(item.Name.ToString());
                        mainSchedule.set_ItemData(itemIndex, item.Id);

                        short bar;

                        foreach (ResourceAssignmentInfo assignmentInfo in item.Assignments)
                        {
                            // The bar key holds the project Id as text. BarChanged, BarDblClick
                            // and the context menus parse it back with Convert.ToInt32.
                            bar = mainSchedule.AddKeyTimeBar(itemIndex,
                                ScheduleControl.GetBarTime(string.Format("{0} {1}", assignmentInfo.ScheduledStart, assignmentInfo.ScheduledTimeStart)),
                                ScheduleControl.GetBarTime(string.Format("{0} {1}", assignmentInfo.ScheduledEnd, assignmentInfo.ScheduledTimeEnd)),
                                ScheduleControl.GetBarDate(string.Format("{0} {1}", assignmentInfo.ScheduledStart, assignmentInfo.ScheduledTimeStart)),
                                ScheduleControl.GetBarDate(string.Format("{0} {1}", assignmentInfo.ScheduledEnd, assignmentInfo.ScheduledTimeEnd)),
                                assignmentInfo.ProjectId.ToString());

                            // The project name is the bar's visible label, while the key still
                            // carries the project Id.
                            mainSchedule.set_BarText(itemIndex, bar, assignmentInfo.ProjectName);
                            mainSchedule.set_BarTextAlign(itemIndex, bar, 0);

                            // BarData carries the time entry Id, so a moved or opened bar can be
                            // matched to its stored booking.
                            mainSchedule.set_BarData(itemIndex, bar, assignmentInfo.TimeId);

                            // Fill type and style index come from each assignment. The style index
                            // must be one that SetTimeBarStyles created in this control, or the
                            // bar has no matching style.
                            mainSchedule.set_BarFillType(itemIndex, bar, (short)assignmentInfo.TimeBarFillStyle);
                            mainSchedule.set_BarStyle(itemIndex, bar, (short)assignmentInfo.TimeBarStyleIndex);
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                // Rows and bars added before the failure stay on screen, because ClearSchedule
                // already ran and nothing rolls back.
                MessageBox.Show(ex.Message);
            }
            _isLoading = false;
        }

        /// <summary>
        /// Fills the lower pane with one row per client, sorted by name, and that client's
        /// projects. It has the same error handling and _isLoading rule as DisplaySchedule.
        /// </summary>
        public void DisplayLastYearSchedule()
        {
            // Same guard as DisplaySchedule, although the lower control has no bar event handlers
            // wired.
            _isLoading = true;

            try
            {
                mainScheduleLastYear.ClearSchedule();
                // Populate the schedule

                int publicHolidayColor = Practice.GetPractice().PublicHolidayColor;

                PublicHolidays holidays = PublicHolidays.GetPublicHolidays();
                foreach (PublicHoliday holiday in holidays)
                {
                    DateTime nextDay = Convert.ToDateTime(holiday.StartDate).AddDays(1);
                    mainScheduleLastYear.AddColorBar(ScheduleControl.GetBarTime(holiday.StartDate.ToString()), ScheduleControl.GetBarTime(holiday.StartDate.ToString()),
                        ScheduleControl.GetBarDate(holiday.StartDate.ToString()), ScheduleControl.GetBarDate(nextDay.ToString()),
                        Convert.ToUInt32(publicHolidayColor), 0);

                }

                // Every client gets a row, even one with no project that passes the IrregularTime
                // test below. Unlike resources, clients are not filtered.
                ClientList clients = ClientList.GetClientList();

                // Sort the clients
                SortedBindingList<ClientInfo> sortedClients = new SortedBindingList<ClientInfo>(clients);
                sortedClients.ApplySort("Name", ListSortDirection.Ascending);

                foreach (ClientInfo item in sortedClients)
                {
                    short itemIndex;
                    // The client's name labels the row, and ItemData stores the client Id rather
                    // than a resource Id.
                    itemIndex = mainScheduleLastYear.AddItem(item.Name.ToString());
                    mainScheduleLastYear.set_ItemData(itemIndex, item.Id);
                    short bar;

                    foreach (ClientProjectInfo projectInfo in item.Projects)
                    {
                        // Only projects whose IrregularTime is "N", in either case, get a bar. Any
                        // other value, or an empty string, is skipped.
                        if (projectInfo.IrregularTime.ToUpper() == "N")
                        {

                            // Each end point passes the project's single ScheduledStart or
                            // ScheduledEnd value to both GetBarTime and GetBarDate, unlike the
                            // upper schedule, which joins separate date and time fields.
                            bar = mainScheduleLastYear.AddKeyTimeBar(itemIndex,
                                ScheduleControl.GetBarTime(projectInfo.ScheduledStart),
                                ScheduleControl.GetBarTime(projectInfo.ScheduledEnd),
                                ScheduleControl.GetBarDate(projectInfo.ScheduledStart),
                                ScheduleControl.GetBarDate(projectInfo.ScheduledEnd), projectInfo.ProjectId.ToString());

                            mainScheduleLastYear.set_BarText(itemIndex, bar, projectInfo.Name);
                            mainScheduleLastYear.set_BarTextAlign(itemIndex, bar, 0);
                            // Here BarData holds the project Id, not a time entry Id as in the
                            // upper schedule.
                            mainScheduleLastYear.set_BarData(itemIndex, bar, projectInfo.ProjectId);

                            // The project type list is fetched again for each qualifying project,
                            // and the bar's style comes from its project type, not from the
                            // project itself.
                            ProjectType projectType = ProjectTypes.GetProjectTypes().GetProjectTypeById(projectInfo.TypeId);

                            // Relies on BarStyleIndex having been set by SetTimeBarStyles in this
                            // session. Otherwise the index may not exist in this control.
                            mainScheduleLastYear.set_BarStyle(itemIndex, bar, (short)projectType.BarStyleIndex);
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                // A failure stops the fill part-way, and clients already added stay visible.
                MessageBox.Show(ex.Message);
            }
            _isLoading = false;
        }

        /// <summary>
        /// Every instance returns the same resource string, so all SchedulingControl instances
        /// share one id value.
        /// </summary>
        protected internal override object GetIdValue()
        {
            return EltaRia.WindowsUI.Properties.Resources.SchedulingControlDescription;
        }

        /// <summary>
        /// Shows the same span one year earlier. For example, 29 Feb 2024 becomes 28 Feb 2023,
        /// because AddYears clamps the day. The shifted dates are local: the fields keep the upper
        /// schedule's range, whose notes and print are asked for.
        /// </summary>
        public void SetLastYearView(DateTime startDate, DateTime endDate)
        {
            // The span keeps its shape. For example, a Month view of 1 Mar to 31 Mar this year
            // becomes 1 Mar to 31 Mar of the previous year.
            DateTime lastYearStart = startDate.AddYears(-1);
            DateTime lastYearEnd = endDate.AddYears(-1);

            // There is no default case. A view value not listed leaves the lower control's range
            // unchanged.
            switch (_scheduleView)
            {
                case ScheduleView.Day:
                    ScheduleControl.SetDayView(mainScheduleLastYear, lastYearStart, lastYearEnd, Practice.ResourceStart, Practice.ResourceEnd);
                    // A Day view covering several dates is sized differently from a single date.
                    if (lastYearStart != lastYearEnd)
                    {
                        // SizeSchedule reads TimeStart, TimeEnd, DateStart and DateEnd back from
                        // the control, so it sees the values that SetDayView just applied.
                        ScheduleControl.SizeSchedule(mainScheduleLastYear, mainScheduleLastYear.TimeStart, mainScheduleLastYear.TimeEnd,
                            mainScheduleLastYear.DateStart, mainScheduleLastYear.DateEnd, 1, 1);
                    }
                    else
                    {
                        ScheduleControl.SizeSchedule(mainScheduleLastYear, mainScheduleLastYear.TimeStart, mainSchedule.TimeEnd,
                            mainScheduleLastYear.DateStart, mainScheduleLastYear.DateEnd, 1, 2);
                    }

                    break;
                // WorkWeek and Week both call SetWeekView with the same arguments, so this method
                // gives the two views the same range.
                case ScheduleView.WorkWeek:
                    ScheduleControl.SetWeekView(mainScheduleLastYear, lastYearStart, lastYearEnd);
                    ScheduleControl.SizeSchedule(mainScheduleLastYear, mainScheduleLastYear.TimeStart, mainScheduleLastYear.TimeEnd,
                            mainScheduleLastYear.DateStart, mainScheduleLastYear.DateEnd, 1, 1);
                    break;

                case ScheduleView.Week:
                    ScheduleControl.SetWeekView(mainScheduleLastYear, lastYearStart, lastYearEnd);
                    ScheduleControl.SizeSchedule(mainScheduleLastYear, mainScheduleLastYear.TimeStart, mainScheduleLastYear.TimeEnd,
                            mainScheduleLastYear.DateStart, mainScheduleLastYear.DateEnd, 1, 1);
                    break;

                case ScheduleView.Month:
                    ScheduleControl.SetMonthView(mainScheduleLastYear, lastYearStart, lastYearEnd);
                    ScheduleControl.SizeSchedule(mainScheduleLastYear, mainScheduleLastYear.TimeStart, mainScheduleLastYear.TimeEnd,
                            mainScheduleLastYear.DateStart, mainScheduleLastYear.DateEnd, 1, 1);
                    break;

                case ScheduleView.Year:
                    ScheduleControl.SetYearView(mainScheduleLastYear, lastYearStart, lastYearEnd);
                    ScheduleControl.SizeSchedule(mainScheduleLastYear, mainScheduleLastYear.TimeStart, mainScheduleLastYear.TimeEnd,
                            mainScheduleLastYear.DateStart, mainScheduleLastYear.DateEnd, 1, 1);
                    break;
            }
        }
        /// <summary>
        /// Sets the upper schedule's range for the current view. Set _scheduleView before calling
        /// this, because the switch reads it.
        /// </summary>
        public void SetView(DateTime startDate, DateTime endDate)
        {
            // Both fields are written before the switch, so they keep the new dates even when no
            // case matches.
            _startDate = startDate;
            _endDate = endDate;

            // As in SetLastYearView, there is no default case, and an unlisted view leaves the
            // control's range as it was.
            switch (_scheduleView)
            {
                case ScheduleView.Day:
                    // Only the Day view passes the practice's working hours. The week, month and
                    // year views get just the two dates.
                    ScheduleControl.SetDayView(mainSchedule, _startDate, _endDate, Practice.ResourceStart, Practice.ResourceEnd);
                    // A single date (start equals end) takes the other sizing branch.
                    if (_startDate != _endDate)
                    {
                        ScheduleControl.SizeSchedule(mainSchedule, mainSchedule.TimeStart, mainSchedule.TimeEnd,
                            mainSchedule.DateStart, mainSchedule.DateEnd, 1, 1);
                    }
                    else
                    {
                        ScheduleControl.SizeSchedule(mainSchedule, mainSchedule.TimeStart, mainSchedule.TimeEnd,
                            mainSchedule.DateStart, mainSchedule.DateEnd, 1, 2);
                    }

                    break;
                // Like the last-year method, WorkWeek and Week go through the same SetWeekView
                // call here.
                case ScheduleView.WorkWeek:
                    ScheduleControl.SetWeekView(mainSchedule, _startDate, _endDate);
                    ScheduleControl.SizeSchedule(mainSchedule, mainSchedule.TimeStart, mainSchedule.TimeEnd,
                            mainSchedule.DateStart, mainSchedule.DateEnd, 1, 1);
                    break;

                case ScheduleView.Week:
                    ScheduleControl.SetWeekView(mainSchedule, _startDate, _endDate);
                    ScheduleControl.SizeSchedule(mainSchedule, mainSchedule.TimeStart, mainSchedule.TimeEnd,
                            mainSchedule.DateStart, mainSchedule.DateEnd, 1, 1);
                    break;

                case ScheduleView.Month:
                    ScheduleControl.SetMonthView(mainSchedule, _startDate, _endDate);
                    ScheduleControl.SizeSchedule(mainSchedule, mainSchedule.TimeStart, mainSchedule.TimeEnd,
                            mainSchedule.DateStart, mainSchedule.DateEnd, 1, 1);
                    break;

                case ScheduleView.Year:
                    ScheduleControl.SetYearView(mainSchedule, _startDate, _endDate);
                    ScheduleControl.SizeSchedule(mainSchedule, mainSchedule.TimeStart, mainSchedule.TimeEnd,
                            mainSchedule.DateStart, mainSchedule.DateEnd, 1, 1);
                    break;
            }
        }

        /// <summary>
        /// View keys only change _scheduleView. SetCalendarView then runs after every key,
        /// including print, image and last year, so the main form redraws with the current view
        /// each time.
        /// </summary>
        private void HandleMenuClick(string key)
        {
            // An unknown key matches no case but still reaches the SetCalendarView call below.
            switch (key)
            {
                case "viewDay":
                    {
                        // Only the field changes, and nothing in this method calls SetView. The
                        // new range therefore depends on what SetCalendarView does with the view.
                        _scheduleView = ScheduleView.Day;
                        break;
                    }
                case "viewWeek":
                    {
                        _scheduleView = ScheduleView.Week;
                        break;
                    }
                case "viewWorkWeek":
                    {
                        _scheduleView = ScheduleView.WorkWeek;
                        break;
                    }
                case "viewMonth":
                    {
                        _scheduleView = ScheduleView.Month;
                        break;
                    }
                case "viewYear":
                    {
                        _scheduleView = ScheduleView.Year;
                        break;
                    }
                case "viewPrint":
                    {
                        ShowPrintDialog();
                        break;
                    }
                case "viewImage":
                    {
                        ShowSaveDialog();
                        break;
                    }
                case "viewLastYear":
                    {
                        // The toggle follows Panel2Collapsed and does not read the toolbar
                        // button's checked state.
                        ShowLastYearSchedule();
                        break;
                    }
            }

            MainForm.Instance.SetCalendarView(_scheduleView, true);
        }

        /// <summary>
        /// Toggles the lower pane. It does not reload its data.
        /// </summary>
        private void ShowLastYearSchedule()
        {
            if (ScheduleSplit.Panel2Collapsed)
            {
                ScheduleSplit.Panel2Collapsed = false;
            }
            else
            {
                ScheduleSplit.Panel2Collapsed = true;
            }
        }

        /// <summary>
        /// Only the upper schedule is saved as an image. The dialog filter limits the name to .jpg.
        /// </summary>
        private void ShowSaveDialog()
        {
            // A cancelled dialog writes nothing.
            if (saveImageDialog.ShowDialog() == DialogResult.OK)
            {
                // The name comes from the dialog. DefaultExt adds .jpg when the user types a name
                // with no extension.
                mainSchedule.CreateJPG(saveImageDialog.FileName, -1, -1);
            }
        }

        /// <summary>
        /// Prints only the upper schedule. The subtitle uses its StartDate and EndDate.
        /// </summary>
        private void ShowPrintDialog()
        {
            // The practice name becomes the title on every printout.
            mainSchedule.PrintTitle = Practice.PracticeName;
            // ToLongDateString follows the current culture. For example, with an English culture,
            // 10 Mar to 16 Mar prints as two long dates joined by " - ".
            mainSchedule.PrintSubTitle = string.Format("{0} - {1}", StartDate.ToLongDateString(), EndDate.ToLongDateString());
            mainSchedule.PrintSchedule();
        }

        /// <summary>
        /// Every toolbar tool, including print, image and last year, is dispatched by its key
        /// string alone.
        /// </summary>
        private void scheduleToolbar_ToolClick(object sender, ToolClickEventArgs e)
        {
            HandleMenuClick(e.Tool.Key);
        }

        /// <summary>
        /// Runs when a user draws a new bar. Bars created from code are ignored through e.bMouseBar
        /// and _isLoading. Holding Ctrl opens time off; otherwise a project booking opens.
        /// </summary>
        private void mainSchedule_BarAdded(object sender, AxCTSCHEDULELib._DctScheduleEvents_BarAddedEvent e)
        {
            // Both checks are needed. bMouseBar filters bars added by code at any time, and
            // _isLoading covers the reload windows.
            if (e.bMouseBar && !_isLoading)
            {
                DateTime start;
                DateTime end;
                
                // Day view is the only view where the bar's own start and end minutes can be used.
                if (_scheduleView == ScheduleView.Day)
                {
                    // In Day view a bar spanning several dates uses whole working days, like the
                    // non-Day views. A bar on one date keeps its exact minutes.
                    if (mainSchedule.get_BarDateStart(e.nIndex, e.nBar) != mainSchedule.get_BarDateEnd(e.nIndex, e.nBar))
                    {
                        // The start snaps to the practice's start of day on the bar's first date,
                        // whatever time the user dragged from.
                        start = DateTime.FromOADate(mainSchedule.get_BarDateStart(e.nIndex, e.nBar)).AddMinutes(Practice.ResourceStart);

                        // The bar's end date is exclusive, so one day is subtracted (OA dates
                        // count in days). For example, start 10 Mar, end 12 Mar, ResourceStart 480
                        // and ResourceEnd 1020 give 10 Mar 08:00 to 11 Mar 17:00.
                        DateTime testDate = DateTime.FromOADate(mainSchedule.get_BarDateEnd(e.nIndex, e.nBar) - 1);

                        end = testDate.AddMinutes(Practice.ResourceEnd);


                    }
                    else
                    {
                        // One date keeps exact times. For example, date 10 Mar with TimeStart 540
                        // and TimeEnd 660 gives 10 Mar 09:00 to 11:00.
                        start = DateTime.FromOADate(mainSchedule.get_BarDateStart(e.nIndex, e.nBar)).AddMinutes(mainSchedule.get_BarTimeStart(e.nIndex, e.nBar));
                        end = DateTime.FromOADate(mainSchedule.get_BarDateEnd(e.nIndex, e.nBar)).AddMinutes(mainSchedule.get_BarTimeEnd(e.nIndex, e.nBar));
                    }
                }

                else
                {
                    // Outside Day view, bars are whole days. For example, a bar from 10 Mar to an
                    // exclusive 15 Mar with hours 480 and 1020 gives 10 Mar 08:00 to 14 Mar 17:00.
                    start = DateTime.FromOADate(mainSchedule.get_BarDateStart(e.nIndex, e.nBar)).AddMinutes(Practice.ResourceStart);
                    
                    
                    DateTime testDate = DateTime.FromOADate(mainSchedule.get_BarDateEnd(e.nIndex, e.nBar) -1);
                    end = testDate.AddMinutes(Practice.ResourceEnd);
                 }

                // Requires Ctrl alone. Ctrl plus Shift or Alt falls through to a project booking.
                if (Control.ModifierKeys == Keys.Control)
                {
                    // The row's ItemData holds the resource Id set in DisplaySchedule. No project
                    // Id is passed, because a new bar has none yet.
                    MainForm.Instance.ShowMainLeaveSchedule(mainSchedule.get_ItemData(e.nIndex), start, end);
                
                }
                else
                {
                    // This is the same overload as time off but for a project booking. The form
                    // then chooses the project.
                    MainForm.Instance.ShowMainProjectSchedule(mainSchedule.get_ItemData(e.nIndex), start, end);
                }
                // A bar drawn and then cancelled is not kept: the schedule shows what is stored.
                DisplaySchedule();


            }
        }

        /// <summary>
        /// Runs after a bar is moved or resized and reopens the booking with the new times. Outside
        /// Day view the times snap to the practice's working day.
        /// </summary>
        private void mainSchedule_BarChanged(object sender, AxCTSCHEDULELib._DctScheduleEvents_BarChangedEvent e)
        {
            // Errors from the key parse, the form or the reload are shown as a message rather than
            // thrown.
            try
            {
                // There is no bMouseBar test here, so any change made outside a reload opens the
                // booking form.
                if (!_isLoading)
                {
                    DateTime start;
                    DateTime end;

                    // Unlike BarAdded, Day view uses the bar's exact minutes even when it spans
                    // several dates.
                    if (_scheduleView == ScheduleView.Day)
                    {
                        start = DateTime.FromOADate(mainSchedule.get_BarDateStart(e.nIndex, e.nBar)).AddMinutes(mainSchedule.get_BarTimeStart(e.nIndex, e.nBar));
                        end = DateTime.FromOADate(mainSchedule.get_BarDateEnd(e.nIndex, e.nBar)).AddMinutes(mainSchedule.get_BarTimeEnd(e.nIndex, e.nBar));
                    }
                    else
                    {
                        // The end date is not reduced by one day here. The midnight test below is
                        // what pulls it back. For example, an end date of 12 Mar with end time 0
                        // gives 12 Mar 17:00, then 11 Mar 17:00.
                        start = DateTime.FromOADate(mainSchedule.get_BarDateStart(e.nIndex, e.nBar)).AddMinutes(Practice.ResourceStart);
                        end = DateTime.FromOADate(mainSchedule.get_BarDateEnd(e.nIndex, e.nBar)).AddMinutes(Practice.ResourceEnd);
                    }

                    // A bar that ends exactly at a midnight boundary finishes on the previous day.
                    // For example, an end of 13 Mar 00:00 becomes a booking ending on 12 Mar.
                    DateTime endTime = DateTime.FromOADate(mainSchedule.get_BarDateEnd(e.nIndex, e.nBar)).AddMinutes(mainSchedule.get_BarTimeEnd(e.nIndex, e.nBar));
                    // Hour 0 covers any end from 00:00 to 00:59, so an end at 00:30 also moves
                    // back one day.
                    if (endTime.Hour == 0)
                    {
                        end = end.AddDays(-1);
                    }

                    // The arguments are the project Id parsed from the bar key, the resource Id
                    // from the row and the time entry Id from BarData, so the form edits that
                    // stored booking.
                    MainForm.Instance.ShowMainProjectSchedule(Convert.ToInt32(mainSchedule.get_BarKeyID(e.nIndex, e.nBar)), mainSchedule.get_ItemData(e.nIndex), mainSchedule.get_BarData(e.nIndex, e.nBar), start, end);
                    // A move or resize that was cancelled is undone: the schedule shows what is stored.
                    DisplaySchedule();
                }
            }
            catch (Exception ex)
            {
                // For example, a key that is not numeric makes Convert.ToInt32 throw
                // FormatException, which appears here.
                MessageBox.Show(ex.Message);
            }
        }

        /// <summary>
        /// Opens the existing booking with the bar's exact times, whatever the view.
        /// </summary>
        private void mainSchedule_BarDblClick(object sender, AxCTSCHEDULELib._DctScheduleEvents_BarDblClickEvent e)
        {
            try
            {
                // There is no _isLoading test, and no reload follows, so the timeline stays as it
                // was when the form closes.
                DateTime start = DateTime.FromOADate(mainSchedule.get_BarDateStart(e.nIndex, e.nBar)).AddMinutes(mainSchedule.get_BarTimeStart(e.nIndex, e.nBar));
                DateTime end = DateTime.FromOADate(mainSchedule.get_BarDateEnd(e.nIndex, e.nBar)).AddMinutes(mainSchedule.get_BarTimeEnd(e.nIndex, e.nBar));

                // These are the same three Ids as in BarChanged, with unsnapped times.
                MainForm.Instance.ShowMainProjectSchedule(Convert.ToInt32(mainSchedule.get_BarKeyID(e.nIndex, e.nBar)), mainSchedule.get_ItemData(e.nIndex), 
                    mainSchedule.get_BarData(e.nIndex, e.nBar), start, end);
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
            }
        }

        #region Function Handlers

        /// <summary>
        /// Runs on the first draw of the schedule. It checks the Month button and sets display
        /// options on both controls. It does not change _scheduleView.
        /// </summary>
        private void SetDefaultView()
        {
            //Set a default schedule view to be Month view

            StateButtonTool viewMonthButton = (StateButtonTool)scheduleToolbar.Tools["viewMonth"];
            // The view buttons share the CalendarView option set, so checking Month here clears
            // the Day button that InitializeComponent checked.
            viewMonthButton.Checked = true;

            // Both controls get identical display settings, so the two panes look alike.
            mainSchedule.TextIntoView = true;
            mainSchedule.TipsDelay = 0;
            mainSchedule.TimeLines = true;
            mainSchedule.TimeLineStart = 0;

            // Tooltips appear with no delay, and time lines start at 0 on both controls.
            mainSchedule.TimeLineWidth = CTSCHEDULELib.enumLineType.ctNormal;

            mainScheduleLastYear.TextIntoView = true;
            mainScheduleLastYear.TipsDelay = 0;
            mainScheduleLastYear.TimeLines = true;
            mainScheduleLastYear.TimeLineStart = 0;

            mainScheduleLastYear.TimeLineWidth = CTSCHEDULELib.enumLineType.ctNormal;
        }

        /// <summary>
        /// Sets the time bar styles.
        /// </summary>
        public void SetTimeBarStyles()
        {
            // Only the upper schedule's styles are cleared. Calling this again adds further styles
            // to the lower control, and its indices drift from the upper one.
            mainSchedule.ClearBarStyles();
            
            // Each style index comes from the upper control and is reused for the lower one.
            short styleIndex;

            // One style is created per project type, in the list's order.
            ProjectTypes projectTypes = ProjectTypes.GetProjectTypes();
            foreach (ProjectType projectType in projectTypes)
            {
                // AddBarStyle already receives height and offset. They are set again below, along
                // with the colours and images.
                styleIndex = mainSchedule.AddBarStyle(Convert.ToInt16(projectType.StyleBarHeight), Convert.ToInt16(projectType.StyleVertOffset));
                // The index this returns is discarded. The styleIndex from mainSchedule is used
                // for both controls.
                mainScheduleLastYear.AddBarStyle(Convert.ToInt16(projectType.StyleBarHeight), Convert.ToInt16(projectType.StyleVertOffset));
                
                // ColorTranslator.ToOle turns each Color into the OLE colour integer, and
                // Convert.ToUInt32 then gives the unsigned form the control takes.
                mainSchedule.set_StyleGradColorFrom(styleIndex, System.Convert.ToUInt32(ColorTranslator.ToOle(projectType.StyleGradColorFrom)));
                mainSchedule.set_StyleGradColorTo(styleIndex, System.Convert.ToUInt32(ColorTranslator.ToOle(projectType.StyleGradColorTo)));
                mainSchedule.set_StyleBarHeight(styleIndex, Convert.ToInt16(projectType.StyleBarHeight));
                mainSchedule.set_StyleVOffset(styleIndex, Convert.ToInt16(projectType.StyleVertOffset));
                mainSchedule.set_StyleFillType(styleIndex, Convert.ToInt16(projectType.StyleFillType));
                mainSchedule.set_StyleBackColor(styleIndex, System.Convert.ToUInt32(ColorTranslator.ToOle(projectType.StyleBackColor)));
                mainSchedule.set_StyleForeColor(styleIndex, System.Convert.ToUInt32(ColorTranslator.ToOle(projectType.StyleForeColor)));
                mainSchedule.set_StyleBorderColor(styleIndex, System.Convert.ToUInt32(ColorTranslator.ToOle(projectType.StyleBorderColor)));
                mainSchedule.set_StyleStartImage(styleIndex, Convert.ToInt16(projectType.StyleStartImage));
                mainSchedule.set_StyleEndImage(styleIndex, Convert.ToInt16(projectType.StyleEndImage));

                // This repeats the same settings on the lower control, under the index returned by
                // mainSchedule.
                mainScheduleLastYear.set_StyleGradColorFrom(styleIndex, System.Convert.ToUInt32(ColorTranslator.ToOle(projectType.StyleGradColorFrom)));
                mainScheduleLastYear.set_StyleGradColorTo(styleIndex, System.Convert.ToUInt32(ColorTranslator.ToOle(projectType.StyleGradColorTo)));
                mainScheduleLastYear.set_StyleBarHeight(styleIndex, Convert.ToInt16(projectType.StyleBarHeight));
                mainScheduleLastYear.set_StyleVOffset(styleIndex, Convert.ToInt16(projectType.StyleVertOffset));
                mainScheduleLastYear.set_StyleFillType(styleIndex, Convert.ToInt16(projectType.StyleFillType));
                mainScheduleLastYear.set_StyleBackColor(styleIndex, System.Convert.ToUInt32(ColorTranslator.ToOle(projectType.StyleBackColor)));
                mainScheduleLastYear.set_StyleForeColor(styleIndex, System.Convert.ToUInt32(ColorTranslator.ToOle(projectType.StyleForeColor)));
                mainScheduleLastYear.set_StyleBorderColor(styleIndex, System.Convert.ToUInt32(ColorTranslator.ToOle(projectType.StyleBorderColor)));
                mainScheduleLastYear.set_StyleStartImage(styleIndex, Convert.ToInt16(projectType.StyleStartImage));
                mainScheduleLastYear.set_StyleEndImage(styleIndex, Convert.ToInt16(projectType.StyleEndImage));

                // Stores the index that DisplayLastYearSchedule later reads through ProjectTypes.
                projectType.BarStyleIndex = styleIndex;
            }
            // The new indices are saved each time this runs, which includes every construction of
            // the control.
            this.SaveProjectTypes(projectTypes);

            // Leave styles are appended after all project styles, so their indices follow every
            // project index. Only the upper control gets them, since the lower pane shows projects
            // alone.
            LeaveTypes leaveTypes = LeaveTypes.GetLeaveTypes();
            foreach (LeaveType leaveType in leaveTypes)
            {
                styleIndex = mainSchedule.AddBarStyle(Convert.ToInt16(leaveType.StyleBarHeight), Convert.ToInt16(leaveType.StyleVertOffset));

                mainSchedule.set_StyleGradColorFrom(styleIndex, System.Convert.ToUInt32(ColorTranslator.ToOle(leaveType.StyleGradColorFrom)));
                mainSchedule.set_StyleGradColorTo(styleIndex, System.Convert.ToUInt32(ColorTranslator.ToOle(leaveType.StyleGradColorTo)));
                mainSchedule.set_StyleBarHeight(styleIndex, Convert.ToInt16(leaveType.StyleBarHeight));
                mainSchedule.set_StyleVOffset(styleIndex, Convert.ToInt16(leaveType.StyleVertOffset));
                mainSchedule.set_StyleFillType(styleIndex, Convert.ToInt16(leaveType.StyleFillType));
                mainSchedule.set_StyleBackColor(styleIndex, System.Convert.ToUInt32(ColorTranslator.ToOle(leaveType.StyleBackColor)));
                mainSchedule.set_StyleForeColor(styleIndex, System.Convert.ToUInt32(ColorTranslator.ToOle(leaveType.StyleForeColor)));
                mainSchedule.set_StyleBorderColor(styleIndex, System.Convert.ToUInt32(ColorTranslator.ToOle(leaveType.StyleBorderColor)));
                mainSchedule.set_StyleStartImage(styleIndex, Convert.ToInt16(leaveType.StyleStartImage));
                mainSchedule.set_StyleEndImage(styleIndex, Convert.ToInt16(leaveType.StyleEndImage));

                // Stored here for leave bars on the upper schedule, whose assignments carry a
                // style index.
                leaveType.BarStyleIndex = styleIndex;
            }
            // Same save path as project types, with its own clone and error messages.
            this.SaveLeaveTypes(leaveTypes);
        }

        /// <summary>
        /// Saves a clone, so a failed save leaves the passed list as it was. Errors are shown, not
        /// thrown. The saved result is assigned only to the local parameter and does not reach the
        /// caller.
        /// </summary>
        private void SaveProjectTypes(ProjectTypes projectTypes)
        {
            // ApplyEdit on the clone commits its edit level before the save.
            ProjectTypes clone = projectTypes.Clone();
            clone.ApplyEdit();

            try
            {
                projectTypes = clone.SystemSave();
                clone.BeginEdit();
            }
            catch (DataPortalException ex) //catch the DataPortalException specifically, not the Exception class
            {
                // A DataPortalException shows the business exception it carries rather than the
                // wrapper. Any other exception shows its full ToString.
                MessageBox.Show(ex.BusinessException.ToString(), Resources.DataPortalSaveException, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.ToString(), Resources.DataPortalSaveException, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
            }
        }

        /// <summary>
        /// Same clone, save and error handling steps as SaveProjectTypes, for leave types.
        /// </summary>
        private void SaveLeaveTypes(LeaveTypes leaveTypes)
        {
            LeaveTypes clone = leaveTypes.Clone();
            clone.ApplyEdit();

            try
            {
                leaveTypes = clone.SystemSave();
                clone.BeginEdit();
            }
            catch (DataPortalException ex) //catch the DataPortalException specifically, not the Exception class
            {
                MessageBox.Show(ex.BusinessException.ToString(), Resources.DataPortalSaveException, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.ToString(), Resources.DataPortalSaveException, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
            }
        }
        #endregion

        /// <summary>
        /// Display options and the Month button are applied on the control's first draw, after the
        /// constructor has already filled the timeline.
        /// </summary>
        private void mainSchedule_FirstDraw(object sender, EventArgs e)
        {
            SetDefaultView();
        }

        /// <summary>
        /// Hides the project, notes and email items when the bar's project has no client (ClientId
        /// 0). These are bars the row menu could not act on through a client.
        /// </summary>
        private void mainSchedule_BarRightClick(object sender, AxCTSCHEDULELib._DctScheduleEvents_BarRightClickEvent e)
        {
            // Row and bar are stored before the menu opens, because the item handlers run later
            // and no longer have this event.
            _selectedBar = e.nBar;
            _selectedBarIndex = e.nIndex;

            // The project is loaded on every right-click, so the menu reflects the stored
            // project's client.
            Project project = Project.GetProject(Convert.ToInt32(mainSchedule.get_BarKeyID(_selectedBarIndex, _selectedBar)));

            // The four items are shown again for the next bar, because visibility persists between
            // right-clicks.
            if (project.ClientId == 0)
            {
                contextMenu.Items["separatorOne"].Visible = false;
                contextMenu.Items["projectMenu"].Visible = false;
                contextMenu.Items["projectLogMenu"].Visible = false;
                contextMenu.Items["emailClientMenu"].Visible = false;
            }
            else
            {
                contextMenu.Items["separatorOne"].Visible = true;
                contextMenu.Items["projectMenu"].Visible = true;
                contextMenu.Items["projectLogMenu"].Visible = true;
                contextMenu.Items["emailClientMenu"].Visible = true;
            }

            // The menu opens at the last MouseMove point, relative to mainSchedule.
            contextMenu.Show(mainSchedule, _mousePoint);
        }

        private void bringToFrontMenu_Click(object sender, EventArgs e)
        {
            // BringToFront and SendToBack here are the schedule control's own methods, taking a
            // row and a bar, not Control.BringToFront.
            mainSchedule.BringToFront(_selectedBarIndex, _selectedBar);
        }

        private void sendToBackMenu_Click(object sender, EventArgs e)
        {
            mainSchedule.SendToBack(_selectedBarIndex, _selectedBar);
        }

        private void mainSchedule_MouseMoveEvent(object sender, AxCTSCHEDULELib._DctScheduleEvents_MouseMoveEvent e)
        {
            // The point is stored as the event gives it and later passed, with mainSchedule, to
            // contextMenu.Show.
            _mousePoint = new Point(e.x, e.y);
        }

        private void projectLogToolStripMenuItem_Click(object sender, EventArgs e)
        {
            ShowProjectLogForm();
        }

        private void ShowProjectLogForm()
        {
            // The project comes from the right-clicked bar's key, parsed as an Id.
            Project project = Project.GetProject(Convert.ToInt32(mainSchedule.get_BarKeyID(_selectedBarIndex, _selectedBar)));

            // The notes form gets this year's range from SetView, not the bar's dates.
            ProjectLogForm logForm = new ProjectLogForm(project, _startDate, _endDate);
            // Modal, so this handler returns only after the notes form closes.
            logForm.ShowDialog();
        }

        private void mainSchedule_PreLoad(object sender, AxCTSCHEDULELib._DctScheduleEvents_PreLoadEvent e)
        {

        }

        /// <summary>
        /// The row menu opens only over an empty part of a row, meaning no bar and a row index
        /// other than 0, as recorded by the last ScheduleOver event.
        /// </summary>
        private void mainSchedule_ScheduleClick(object sender, AxCTSCHEDULELib._DctScheduleEvents_ScheduleClickEvent e)
        {
            if (e.nButton == 2)
            {
                if (_overBar == 0 && _overIndex != 0)
                {
                    // The row menu opens at the click point the event reports, unlike the bar
                    // menu, which uses _mousePoint.
                    scheduleContextMenu.Show(mainSchedule, e.nxPoint, e.nyPoint);
                }
            }
        }

        private void mainSchedule_ScheduleOver(object sender, AxCTSCHEDULELib._DctScheduleEvents_ScheduleOverEvent e)
        {
            // This updates continuously. A move onto a bar sets a non-zero _overBar, which then
            // blocks the row menu.
            _overBar = e.nBar;
            _overIndex = e.nIndex;
        }

        /// <summary>
        /// For example, ResourceStart 480 and ResourceEnd 1020 give today 08:00 to 17:00. No reload
        /// follows, unlike BarAdded, so the new booking appears at the next DisplaySchedule.
        /// </summary>
        private void scheduleProjectMenu_Click(object sender, EventArgs e)
        {
            // New bookings from the row menu default to today's working hours for the resource in
            // that row.
            MainForm.Instance.ShowMainProjectSchedule(Convert.ToInt32(mainSchedule.get_ItemData(_overIndex)), DateTime.Today.AddMinutes(EltaRia.BusinessLayer.Practice.GetPractice().ResourceStart), 
                DateTime.Today.AddMinutes(EltaRia.BusinessLayer.Practice.GetPractice().ResourceEnd));
        }

        /// <summary>
        /// Same defaults and row lookup as the project item, but it opens time off. No reload
        /// follows here either.
        /// </summary>
        private void scheduleTimeOffMenu_Click(object sender, EventArgs e)
        {
            MainForm.Instance.ShowMainLeaveSchedule(Convert.ToInt32(mainSchedule.get_ItemData(_overIndex)), DateTime.Today.AddMinutes(EltaRia.BusinessLayer.Practice.GetPractice().ResourceStart),
                DateTime.Today.AddMinutes(EltaRia.BusinessLayer.Practice.GetPractice().ResourceEnd));
        }

        private void mainSchedule_KeyDownEvent(object sender, AxCTSCHEDULELib._DctScheduleEvents_KeyDownEvent e)
        {
        }

        private void emailClientMenu_Click(object sender, EventArgs e)
        {
            // The email form gets the project of the last right-clicked bar.
            EmailForm emailForm = new EmailForm(Project.GetProject(Convert.ToInt32(mainSchedule.get_BarKeyID(_selectedBarIndex, _selectedBar))));
            emailForm.ShowDialog();
        }

        private void projectMenu_Click(object sender, EventArgs e)
        {
            // The Id comes from the stored bar's key. The reload below runs after this call
            // returns.
            MainForm.Instance.ShowEditProject(Convert.ToInt32(mainSchedule.get_BarKeyID(_selectedBarIndex, _selectedBar)));
            // What the project form saved (its assignments, by Apply or OK) is shown.
            DisplaySchedule();
        }

        /// <summary>
        /// Releases the components container. That covers the toolbar manager, image list and
        /// context menus created with it.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // Disposing the container releases the components created with it. Both schedule
            // controls and the panels are children of this control and go with it through the base
            // Dispose.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds the toolbar, menus, dialog, split container and both schedule controls, and wires
        /// the event handlers. Each toolbar tool is added twice under the same key: once to the
        /// toolbar and once to the manager's shared Tools, where captions, images and option sets
        /// are set. The scheduleToolbar.Tools[key] lookups in this class read those shared tools,
        /// and each schedule's initial state is loaded from the resource file.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            Infragistics.Win.UltraWinToolbars.OptionSet optionSet1 = new Infragistics.Win.UltraWinToolbars.OptionSet("CalendarView");
            Infragistics.Win.UltraWinToolbars.UltraToolbar ultraToolbar1 = new Infragistics.Win.UltraWinToolbars.UltraToolbar("NavigationMenu");
            Infragistics.Win.UltraWinToolbars.StateButtonTool stateButtonTool1 = new Infragistics.Win.UltraWinToolbars.StateButtonTool("viewDay", "CalendarView");
            Infragistics.Win.UltraWinToolbars.StateButtonTool stateButtonTool2 = new Infragistics.Win.UltraWinToolbars.StateButtonTool("viewWorkWeek", "CalendarView");
            Infragistics.Win.UltraWinToolbars.StateButtonTool stateButtonTool3 = new Infragistics.Win.UltraWinToolbars.StateButtonTool("viewWeek", "CalendarView");
            Infragistics.Win.UltraWinToolbars.StateButtonTool stateButtonTool4 = new Infragistics.Win.UltraWinToolbars.StateButtonTool("viewMonth", "CalendarView");
            Infragistics.Win.UltraWinToolbars.StateButtonTool stateButtonTool5 = new Infragistics.Win.UltraWinToolbars.StateButtonTool("viewYear", "CalendarView");
            Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool1 = new Infragistics.Win.UltraWinToolbars.ButtonTool("viewPrint");
            Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool2 = new Infragistics.Win.UltraWinToolbars.ButtonTool("viewImage");
            Infragistics.Win.UltraWinToolbars.StateButtonTool stateButtonTool6 = new Infragistics.Win.UltraWinToolbars.StateButtonTool("viewLastYear", "");
            Infragistics.Win.UltraWinToolbars.StateButtonTool stateButtonTool7 = new Infragistics.Win.UltraWinToolbars.StateButtonTool("viewDay", "CalendarView");
            Infragistics.Win.Appearance appearance1 = new Infragistics.Win.Appearance();
            Infragistics.Win.UltraWinToolbars.StateButtonTool stateButtonTool8 = new Infragistics.Win.UltraWinToolbars.StateButtonTool("viewWeek", "CalendarView");
            Infragistics.Win.Appearance appearance2 = new Infragistics.Win.Appearance();
            Infragistics.Win.UltraWinToolbars.StateButtonTool stateButtonTool9 = new Infragistics.Win.UltraWinToolbars.StateButtonTool("viewMonth", "CalendarView");
            Infragistics.Win.Appearance appearance3 = new Infragistics.Win.Appearance();
            Infragistics.Win.UltraWinToolbars.StateButtonTool stateButtonTool10 = new Infragistics.Win.UltraWinToolbars.StateButtonTool("viewWorkWeek", "CalendarView");
            Infragistics.Win.Appearance appearance4 = new Infragistics.Win.Appearance();
            Infragistics.Win.UltraWinToolbars.StateButtonTool stateButtonTool11 = new Infragistics.Win.UltraWinToolbars.StateButtonTool("viewYear", "CalendarView");
            Infragistics.Win.Appearance appearance5 = new Infragistics.Win.Appearance();
            Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool3 = new Infragistics.Win.UltraWinToolbars.ButtonTool("viewPrint");
            Infragistics.Win.Appearance appearance6 = new Infragistics.Win.Appearance();
            Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool4 = new Infragistics.Win.UltraWinToolbars.ButtonTool("viewImage");
            Infragistics.Win.Appearance appearance7 = new Infragistics.Win.Appearance();
            Infragistics.Win.UltraWinToolbars.StateButtonTool stateButtonTool12 = new Infragistics.Win.UltraWinToolbars.StateButtonTool("viewLastYear", "");
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(SchedulingControl));
            this.scheduleToolbar = new Infragistics.Win.UltraWinToolbars.UltraToolbarsManager(this.components);
            this.mainImageList = new System.Windows.Forms.ImageList(this.components);
            this._SchedulingControl_Toolbars_Dock_Area_Left = new Infragistics.Win.UltraWinToolbars.UltraToolbarsDockArea();
            this._SchedulingControl_Toolbars_Dock_Area_Right = new Infragistics.Win.UltraWinToolbars.UltraToolbarsDockArea();
            this._SchedulingControl_Toolbars_Dock_Area_Top = new Infragistics.Win.UltraWinToolbars.UltraToolbarsDockArea();
            this._SchedulingControl_Toolbars_Dock_Area_Bottom = new Infragistics.Win.UltraWinToolbars.UltraToolbarsDockArea();
            this.saveImageDialog = new System.Windows.Forms.SaveFileDialog();
            this.contextMenu = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.bringToFrontMenu = new System.Windows.Forms.ToolStripMenuItem();
            this.sendToBackMenu = new System.Windows.Forms.ToolStripMenuItem();
            this.separatorOne = new System.Windows.Forms.ToolStripSeparator();
            this.projectMenu = new System.Windows.Forms.ToolStripMenuItem();
            this.projectLogMenu = new System.Windows.Forms.ToolStripMenuItem();
            this.emailClientMenu = new System.Windows.Forms.ToolStripMenuItem();
            this.scheduleContextMenu = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.scheduleProjectMenu = new System.Windows.Forms.ToolStripMenuItem();
            this.scheduleTimeOffMenu = new System.Windows.Forms.ToolStripMenuItem();
            this.panel1 = new System.Windows.Forms.Panel();
            this.mainSchedule = new AxCTSCHEDULELib.AxctSchedule();
            this.SchedulingControl_Fill_Panel = new System.Windows.Forms.Panel();
            this.ScheduleSplit = new System.Windows.Forms.SplitContainer();
            this.mainScheduleLastYear = new AxCTSCHEDULELib.AxctSchedule();
            ((System.ComponentModel.ISupportInitialize)(this.scheduleToolbar)).BeginInit();
            this.contextMenu.SuspendLayout();
            this.scheduleContextMenu.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.mainSchedule)).BeginInit();
            this.ScheduleSplit.Panel1.SuspendLayout();
            this.ScheduleSplit.Panel2.SuspendLayout();
            this.ScheduleSplit.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.mainScheduleLastYear)).BeginInit();
            this.SuspendLayout();
            // 
            // scheduleToolbar
            // 
            this.scheduleToolbar.DockWithinContainer = this;
            this.scheduleToolbar.ImageListSmall = this.mainImageList;
            this.scheduleToolbar.LockToolbars = true;
            this.scheduleToolbar.MdiMergeable = false;
            optionSet1.AllowAllUp = false;
            this.scheduleToolbar.OptionSets.Add(optionSet1);
            this.scheduleToolbar.ShowFullMenusDelay = 500;
            this.scheduleToolbar.Style = Infragistics.Win.UltraWinToolbars.ToolbarStyle.OfficeXP;
            ultraToolbar1.DockedColumn = 0;
            ultraToolbar1.DockedRow = 0;
            ultraToolbar1.IsMainMenuBar = true;
            ultraToolbar1.Settings.PaddingBottom = 0;
            ultraToolbar1.Settings.PaddingLeft = 2;
            ultraToolbar1.Settings.PaddingTop = 2;
            ultraToolbar1.Text = "Standard";
            stateButtonTool1.Checked = true;
            ultraToolbar1.Tools.AddRange(new Infragistics.Win.UltraWinToolbars.ToolBase[] {
            stateButtonTool1,
            stateButtonTool2,
            stateButtonTool3,
            stateButtonTool4,
            stateButtonTool5,
            buttonTool1,
            buttonTool2,
            stateButtonTool6});
            this.scheduleToolbar.Toolbars.AddRange(new Infragistics.Win.UltraWinToolbars.UltraToolbar[] {
            ultraToolbar1});
            stateButtonTool7.Checked = true;
            stateButtonTool7.OptionSetKey = "CalendarView";
            appearance1.Image = 2;
            stateButtonTool7.SharedProps.AppearancesSmall.Appearance = appearance1;
            stateButtonTool7.SharedProps.Caption = "Day";
            stateButtonTool7.SharedProps.Category = "View";
            stateButtonTool7.SharedProps.DisplayStyle = Infragistics.Win.UltraWinToolbars.ToolDisplayStyle.ImageAndText;
            stateButtonTool8.OptionSetKey = "CalendarView";
            appearance2.Image = 4;
            stateButtonTool8.SharedProps.AppearancesSmall.Appearance = appearance2;
            stateButtonTool8.SharedProps.Caption = "Week";
            stateButtonTool8.SharedProps.Category = "View";
            stateButtonTool8.SharedProps.DisplayStyle = Infragistics.Win.UltraWinToolbars.ToolDisplayStyle.ImageAndText;
            stateButtonTool9.OptionSetKey = "CalendarView";
            appearance3.Image = 3;
            stateButtonTool9.SharedProps.AppearancesSmall.Appearance = appearance3;
            stateButtonTool9.SharedProps.Caption = "Month";
            stateButtonTool9.SharedProps.Category = "View";
            stateButtonTool9.SharedProps.DisplayStyle = Infragistics.Win.UltraWinToolbars.ToolDisplayStyle.ImageAndText;
            stateButtonTool10.OptionSetKey = "CalendarView";
            appearance4.Image = 0;
            stateButtonTool10.SharedProps.AppearancesSmall.Appearance = appearance4;
            stateButtonTool10.SharedProps.Caption = "Work Week";
            stateButtonTool10.SharedProps.Category = "View";
            stateButtonTool10.SharedProps.DisplayStyle = Infragistics.Win.UltraWinToolbars.ToolDisplayStyle.ImageAndText;
            stateButtonTool11.OptionSetKey = "CalendarView";
            appearance5.Image = 1;
            stateButtonTool11.SharedProps.AppearancesSmall.Appearance = appearance5;
            stateButtonTool11.SharedProps.Caption = "Year";
            stateButtonTool11.SharedProps.Category = "View";
            stateButtonTool11.SharedProps.DisplayStyle = Infragistics.Win.UltraWinToolbars.ToolDisplayStyle.ImageAndText;
            appearance6.Image = 5;
            buttonTool3.SharedProps.AppearancesSmall.Appearance = appearance6;
            buttonTool3.SharedProps.Caption = "Print";
            buttonTool3.SharedProps.Category = "View";
            buttonTool3.SharedProps.DisplayStyle = Infragistics.Win.UltraWinToolbars.ToolDisplayStyle.ImageAndText;
            appearance7.Image = 6;
            buttonTool4.SharedProps.AppearancesSmall.Appearance = appearance7;
            buttonTool4.SharedProps.Caption = "Save Image";
            buttonTool4.SharedProps.Category = "View";
            buttonTool4.SharedProps.DisplayStyle = Infragistics.Win.UltraWinToolbars.ToolDisplayStyle.ImageAndText;
            stateButtonTool12.SharedProps.Caption = "View Last Year";
            stateButtonTool12.SharedProps.Category = "View";
            stateButtonTool12.SharedProps.DisplayStyle = Infragistics.Win.UltraWinToolbars.ToolDisplayStyle.ImageAndText;
            this.scheduleToolbar.Tools.AddRange(new Infragistics.Win.UltraWinToolbars.ToolBase[] {
            stateButtonTool7,
            stateButtonTool8,
            stateButtonTool9,
            stateButtonTool10,
            stateButtonTool11,
            buttonTool3,
            buttonTool4,
            stateButtonTool12});
            this.scheduleToolbar.ToolClick += new Infragistics.Win.UltraWinToolbars.ToolClickEventHandler(this.scheduleToolbar_ToolClick);
            // 
            // mainImageList
            // 
            this.mainImageList.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("mainImageList.ImageStream")));
            this.mainImageList.TransparentColor = System.Drawing.Color.Transparent;
            this.mainImageList.Images.SetKeyName(0, "Calendar 2 Work Wk 16 n i32.ico");
            this.mainImageList.Images.SetKeyName(1, "Calendar 2 Blank 16 n i32.ico");
            this.mainImageList.Images.SetKeyName(2, "Calendar 2 Day 16 n i32.ico");
            this.mainImageList.Images.SetKeyName(3, "Calendar 2 Month 16 n i32.ico");
            this.mainImageList.Images.SetKeyName(4, "Calendar 2 Week 16 n i32.ico");
            this.mainImageList.Images.SetKeyName(5, "Printer 32 n i32.ico");
            this.mainImageList.Images.SetKeyName(6, "Picture 32 n i32.ico");
            // 
            // _SchedulingControl_Toolbars_Dock_Area_Left
            // 
            this._SchedulingControl_Toolbars_Dock_Area_Left.AccessibleRole = System.Windows.Forms.AccessibleRole.Grouping;
            this._SchedulingControl_Toolbars_Dock_Area_Left.BackColor = System.Drawing.SystemColors.Control;
            this._SchedulingControl_Toolbars_Dock_Area_Left.DockedPosition = Infragistics.Win.UltraWinToolbars.DockedPosition.Left;
            this._SchedulingControl_Toolbars_Dock_Area_Left.ForeColor = System.Drawing.SystemColors.ControlText;
            this._SchedulingControl_Toolbars_Dock_Area_Left.Location = new System.Drawing.Point(0, 26);
            this._SchedulingControl_Toolbars_Dock_Area_Left.Name = "_SchedulingControl_Toolbars_Dock_Area_Left";
            this._SchedulingControl_Toolbars_Dock_Area_Left.Size = new System.Drawing.Size(0, 459);
            this._SchedulingControl_Toolbars_Dock_Area_Left.ToolbarsManager = this.scheduleToolbar;
            // 
            // _SchedulingControl_Toolbars_Dock_Area_Right
            // 
            this._SchedulingControl_Toolbars_Dock_Area_Right.AccessibleRole = System.Windows.Forms.AccessibleRole.Grouping;
            this._SchedulingControl_Toolbars_Dock_Area_Right.BackColor = System.Drawing.SystemColors.Control;
            this._SchedulingControl_Toolbars_Dock_Area_Right.DockedPosition = Infragistics.Win.UltraWinToolbars.DockedPosition.Right;
            this._SchedulingControl_Toolbars_Dock_Area_Right.ForeColor = System.Drawing.SystemColors.ControlText;
            this._SchedulingControl_Toolbars_Dock_Area_Right.Location = new System.Drawing.Point(742, 26);
            this._SchedulingControl_Toolbars_Dock_Area_Right.Name = "_SchedulingControl_Toolbars_Dock_Area_Right";
            this._SchedulingControl_Toolbars_Dock_Area_Right.Size = new System.Drawing.Size(0, 459);
            this._SchedulingControl_Toolbars_Dock_Area_Right.ToolbarsManager = this.scheduleToolbar;
            // 
            // _SchedulingControl_Toolbars_Dock_Area_Top
            // 
            this._SchedulingControl_Toolbars_Dock_Area_Top.AccessibleRole = System.Windows.Forms.AccessibleRole.Grouping;
            this._SchedulingControl_Toolbars_Dock_Area_Top.BackColor = System.Drawing.SystemColors.Control;
            this._SchedulingControl_Toolbars_Dock_Area_Top.DockedPosition = Infragistics.Win.UltraWinToolbars.DockedPosition.Top;
            this._SchedulingControl_Toolbars_Dock_Area_Top.ForeColor = System.Drawing.SystemColors.ControlText;
            this._SchedulingControl_Toolbars_Dock_Area_Top.Location = new System.Drawing.Point(0, 0);
            this._SchedulingControl_Toolbars_Dock_Area_Top.Name = "_SchedulingControl_Toolbars_Dock_Area_Top";
            this._SchedulingControl_Toolbars_Dock_Area_Top.Size = new System.Drawing.Size(742, 26);
            this._SchedulingControl_Toolbars_Dock_Area_Top.ToolbarsManager = this.scheduleToolbar;
            // 
            // _SchedulingControl_Toolbars_Dock_Area_Bottom
            // 
            this._SchedulingControl_Toolbars_Dock_Area_Bottom.AccessibleRole = System.Windows.Forms.AccessibleRole.Grouping;
            this._SchedulingControl_Toolbars_Dock_Area_Bottom.BackColor = System.Drawing.SystemColors.Control;
            this._SchedulingControl_Toolbars_Dock_Area_Bottom.DockedPosition = Infragistics.Win.UltraWinToolbars.DockedPosition.Bottom;
            this._SchedulingControl_Toolbars_Dock_Area_Bottom.ForeColor = System.Drawing.SystemColors.ControlText;
            this._SchedulingControl_Toolbars_Dock_Area_Bottom.Location = new System.Drawing.Point(0, 485);
            this._SchedulingControl_Toolbars_Dock_Area_Bottom.Name = "_SchedulingControl_Toolbars_Dock_Area_Bottom";
            this._SchedulingControl_Toolbars_Dock_Area_Bottom.Size = new System.Drawing.Size(742, 0);
            this._SchedulingControl_Toolbars_Dock_Area_Bottom.ToolbarsManager = this.scheduleToolbar;
            // 
            // saveImageDialog
            // 
            this.saveImageDialog.DefaultExt = "jpg";
            this.saveImageDialog.Filter = "JPEG Files|*.jpg";
            this.saveImageDialog.Title = "Save Schedule Image";
            // 
            // contextMenu
            // 
            this.contextMenu.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.bringToFrontMenu,
            this.sendToBackMenu,
            this.separatorOne,
            this.projectMenu,
            this.projectLogMenu,
            this.emailClientMenu});
            this.contextMenu.Name = "contextMenu";
            this.contextMenu.Size = new System.Drawing.Size(151, 120);
            // 
            // bringToFrontMenu
            // 
            this.bringToFrontMenu.Name = "bringToFrontMenu";
            this.bringToFrontMenu.Size = new System.Drawing.Size(150, 22);
            this.bringToFrontMenu.Text = "Bring To Front";
            this.bringToFrontMenu.Click += new System.EventHandler(this.bringToFrontMenu_Click);
            // 
            // sendToBackMenu
            // 
            this.sendToBackMenu.Name = "sendToBackMenu";
            this.sendToBackMenu.Size = new System.Drawing.Size(150, 22);
            this.sendToBackMenu.Text = "Send To Back";
            this.sendToBackMenu.Click += new System.EventHandler(this.sendToBackMenu_Click);
            // 
            // separatorOne
            // 
            this.separatorOne.Name = "separatorOne";
            this.separatorOne.Size = new System.Drawing.Size(147, 6);
            // 
            // projectMenu
            // 
            this.projectMenu.Name = "projectMenu";
            this.projectMenu.Size = new System.Drawing.Size(150, 22);
            this.projectMenu.Text = "Project";
            this.projectMenu.Click += new System.EventHandler(this.projectMenu_Click);
            // 
            // projectLogMenu
            // 
            this.projectLogMenu.Name = "projectLogMenu";
            this.projectLogMenu.Size = new System.Drawing.Size(150, 22);
            this.projectLogMenu.Text = "Project Notes";
            this.projectLogMenu.Click += new System.EventHandler(this.projectLogToolStripMenuItem_Click);
            // 
            // emailClientMenu
            // 
            this.emailClientMenu.Name = "emailClientMenu";
            this.emailClientMenu.Size = new System.Drawing.Size(150, 22);
            this.emailClientMenu.Text = "Email Client";
            this.emailClientMenu.Click += new System.EventHandler(this.emailClientMenu_Click);
            // 
            // scheduleContextMenu
            // 
            this.scheduleContextMenu.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.scheduleProjectMenu,
            this.scheduleTimeOffMenu});
            this.scheduleContextMenu.Name = "contextMenu";
            this.scheduleContextMenu.Size = new System.Drawing.Size(217, 48);
            // 
            // scheduleProjectMenu
            // 
            this.scheduleProjectMenu.Name = "scheduleProjectMenu";
            this.scheduleProjectMenu.Size = new System.Drawing.Size(216, 22);
            this.scheduleProjectMenu.Text = "Schedule Project";
            this.scheduleProjectMenu.Click += new System.EventHandler(this.scheduleProjectMenu_Click);
            // 
            // scheduleTimeOffMenu
            // 
            this.scheduleTimeOffMenu.Name = "scheduleTimeOffMenu";
            this.scheduleTimeOffMenu.Size = new System.Drawing.Size(216, 22);
            this.scheduleTimeOffMenu.Text = "Schedule Unavailable Time";
            this.scheduleTimeOffMenu.Click += new System.EventHandler(this.scheduleTimeOffMenu_Click);
            // 
            // panel1
            // 
            this.panel1.Cursor = System.Windows.Forms.Cursors.Default;
            this.panel1.Location = new System.Drawing.Point(3, 274);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(742, 167);
            this.panel1.TabIndex = 6;
            // 
            // mainSchedule
            // 
            this.mainSchedule.Dock = System.Windows.Forms.DockStyle.Fill;
            this.mainSchedule.Location = new System.Drawing.Point(0, 0);
            this.mainSchedule.Name = "mainSchedule";
            this.mainSchedule.OcxState = ((System.Windows.Forms.AxHost.State)(resources.GetObject("mainSchedule.OcxState")));
            this.mainSchedule.Size = new System.Drawing.Size(742, 238);
            this.mainSchedule.TabIndex = 0;
            this.mainSchedule.KeyDownEvent += new AxCTSCHEDULELib._DctScheduleEvents_KeyDownEventHandler(this.mainSchedule_KeyDownEvent);
            this.mainSchedule.MouseMoveEvent += new AxCTSCHEDULELib._DctScheduleEvents_MouseMoveEventHandler(this.mainSchedule_MouseMoveEvent);
            this.mainSchedule.BarRightClick += new AxCTSCHEDULELib._DctScheduleEvents_BarRightClickEventHandler(this.mainSchedule_BarRightClick);
            this.mainSchedule.BarDblClick += new AxCTSCHEDULELib._DctScheduleEvents_BarDblClickEventHandler(this.mainSchedule_BarDblClick);
            this.mainSchedule.BarAdded += new AxCTSCHEDULELib._DctScheduleEvents_BarAddedEventHandler(this.mainSchedule_BarAdded);
            this.mainSchedule.BarChanged += new AxCTSCHEDULELib._DctScheduleEvents_BarChangedEventHandler(this.mainSchedule_BarChanged);
            this.mainSchedule.ScheduleOver += new AxCTSCHEDULELib._DctScheduleEvents_ScheduleOverEventHandler(this.mainSchedule_ScheduleOver);
            this.mainSchedule.FirstDraw += new System.EventHandler(this.mainSchedule_FirstDraw);
            this.mainSchedule.ScheduleClick += new AxCTSCHEDULELib._DctScheduleEvents_ScheduleClickEventHandler(this.mainSchedule_ScheduleClick);
            // 
            // SchedulingControl_Fill_Panel
            // 
            this.SchedulingControl_Fill_Panel.Cursor = System.Windows.Forms.Cursors.Default;
            this.SchedulingControl_Fill_Panel.Location = new System.Drawing.Point(0, 26);
            this.SchedulingControl_Fill_Panel.Name = "SchedulingControl_Fill_Panel";
            this.SchedulingControl_Fill_Panel.Size = new System.Drawing.Size(742, 162);
            this.SchedulingControl_Fill_Panel.TabIndex = 0;
            // 
            // ScheduleSplit
            // 
            this.ScheduleSplit.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ScheduleSplit.Location = new System.Drawing.Point(0, 26);
            this.ScheduleSplit.Name = "ScheduleSplit";
            this.ScheduleSplit.Orientation = System.Windows.Forms.Orientation.Horizontal;
            // 
            // ScheduleSplit.Panel1
            // 
            this.ScheduleSplit.Panel1.Controls.Add(this.mainSchedule);
            // 
            // ScheduleSplit.Panel2
            // 
            this.ScheduleSplit.Panel2.Controls.Add(this.mainScheduleLastYear);
            this.ScheduleSplit.Size = new System.Drawing.Size(742, 459);
            this.ScheduleSplit.SplitterDistance = 238;
            this.ScheduleSplit.TabIndex = 11;
            // 
            // mainScheduleLastYear
            // 
            this.mainScheduleLastYear.Dock = System.Windows.Forms.DockStyle.Fill;
            this.mainScheduleLastYear.Location = new System.Drawing.Point(0, 0);
            this.mainScheduleLastYear.Name = "mainScheduleLastYear";
            this.mainScheduleLastYear.OcxState = ((System.Windows.Forms.AxHost.State)(resources.GetObject("mainScheduleLastYear.OcxState")));
            this.mainScheduleLastYear.Size = new System.Drawing.Size(742, 217);
            this.mainScheduleLastYear.TabIndex = 1;
            // 
            // SchedulingControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.Controls.Add(this.ScheduleSplit);
            this.Controls.Add(this.SchedulingControl_Fill_Panel);
            this.Controls.Add(this.panel1);
            this.Controls.Add(this._SchedulingControl_Toolbars_Dock_Area_Left);
            this.Controls.Add(this._SchedulingControl_Toolbars_Dock_Area_Right);
            this.Controls.Add(this._SchedulingControl_Toolbars_Dock_Area_Top);
            this.Controls.Add(this._SchedulingControl_Toolbars_Dock_Area_Bottom);
            this.Name = "SchedulingControl";
            this.Size = new System.Drawing.Size(742, 485);
            ((System.ComponentModel.ISupportInitialize)(this.scheduleToolbar)).EndInit();
            this.contextMenu.ResumeLayout(false);
            this.scheduleContextMenu.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.mainSchedule)).EndInit();
            this.ScheduleSplit.Panel1.ResumeLayout(false);
            this.ScheduleSplit.Panel2.ResumeLayout(false);
            this.ScheduleSplit.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.mainScheduleLastYear)).EndInit();
            this.ResumeLayout(false);
        }
    }
}
