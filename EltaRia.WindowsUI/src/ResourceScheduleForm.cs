using System;
using System.Windows.Forms;
using Csla;
using EltaRia.BusinessLayer;
using EltaRia.WindowsUI.Properties;

namespace EltaRia.WindowsUI
{
    public partial class ResourceScheduleForm : Form
    {
        private int _resourceId;
        private SmartDate _scheduledStart;
        private SmartDate _scheduledEnd;

        private Practice _practice;
        private ProjectResource _projectResource;
        private int _startMinutes, _endMinutes;

        /// <summary>
        /// This is set only when OK is clicked. Before that it stays 0.
        /// </summary>
        public int ResourceId
        {
            get { return _resourceId; }
        }

        public DateTime ScheduledStart
        {
            get
            {
                _scheduledStart.FormatString = "G";
                return _scheduledStart.Date;
            }
        }

        public DateTime ScheduledEnd
        {
            get
            {
                _scheduledEnd.FormatString = "G";
                return _scheduledEnd.Date;
            }
        }

        public ProjectResource ProjectResource
        {
            get { return _projectResource; }
        }
        
        /// <summary>
        /// Parameterless constructor
        /// </summary>
        public ResourceScheduleForm()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Constructor used when a project resource is passed to the form
        /// </summary>
        /// <param name="projectResource">ProjectResource instance</param>
        public ResourceScheduleForm(ProjectResource projectResource)
        {
            InitializeComponent();

            _projectResource = projectResource;

            // This parses the stored date and time text together and keeps only the minutes
            // since midnight, so the matching TimeList entry is selected. A time of 14:30
            // selects key 870. They are read before the form binds: binding sets the date combos
            // to the days alone, which their bindings hand back to the project resource, and
            // joining the time lists selects their first time, which the SelectedIndexChanged
            // handlers merge into it.
            _startMinutes = Convert.ToInt32(Convert.ToDateTime(
                     String.Format("{0} {1}",
                        _projectResource.ScheduledStart,
                        _projectResource.ScheduledTimeStart
                     )).TimeOfDay.TotalMinutes);

            _endMinutes = Convert.ToInt32(Convert.ToDateTime(
                     String.Format("{0} {1}",
                        _projectResource.ScheduledEnd,
                        _projectResource.ScheduledTimeEnd
                     )).TimeOfDay.TotalMinutes);
            
            projectResourceBindingSource.DataSource = _projectResource;

            // Unlike the date-range constructor, this lists every schedulable resource rather than
            // only those available in a range.
            resourceBindingSource.DataSource =
                ResourceList.GetSchedulableResourceList();

            //make sure dates in combo box are reflected in the resourceInfo filtering
            scheduledStartCombo.DataBindings[0].DataSourceUpdateMode = DataSourceUpdateMode.OnPropertyChanged;
            scheduledEndCombo.DataBindings[0].DataSourceUpdateMode = DataSourceUpdateMode.OnPropertyChanged;
            
        }

        public ResourceScheduleForm(DateTime startDate, DateTime endDate)
        {
            InitializeComponent();

            //schedule dates that will be definitive
            scheduledStartCombo.Value = startDate;
            // This must follow the start assignment. Setting the start raises its ValueChanged,
            // which copies the start into the end combo while no project resource is set.
            scheduledEndCombo.Value = endDate;

            // This replaces the list that the ValueChanged handlers already loaded, so it reflects
            // both dates.
            resourceBindingSource.DataSource =
                ResourceList.GetResourceAvailableScheduled(startDate, endDate);

            //make sure dates in combo box are reflected in the resourceInfo filtering
            scheduledStartCombo.DataBindings[0].DataSourceUpdateMode = DataSourceUpdateMode.OnPropertyChanged;
            scheduledEndCombo.DataBindings[0].DataSourceUpdateMode = DataSourceUpdateMode.OnPropertyChanged;
        }

        /// <summary>
        /// Event that gets fired when the form is loading
        /// </summary>
        private void ResourceScheduleForm_Load(object sender, EventArgs e)
        {
            if (_projectResource != null)
            {
                // The date combos are not set again from the project resource's dates, which are
                // its days alone: each change of the project resource would set their times back
                // to midnight, and their bindings would hand that back to it.
                scheduledStartCombo.DataBindings[0].ControlUpdateMode = ControlUpdateMode.Never;
                scheduledEndCombo.DataBindings[0].ControlUpdateMode = ControlUpdateMode.Never;
            }

            startTimeBindingSource.DataSource = TimeList.GetList();
            endTimeBindingSource.DataSource = TimeList.GetList();
            
            if (_projectResource == null)
            {
                _practice = Practice.GetPractice();

                // Only the date-range and parameterless constructors reach here. The practice
                // defaults must be minute keys present in the TimeList.
                scheduledStartTimeCombo.SelectedValue = _practice.ResourceStart;
                scheduledEndTimeCombo.SelectedValue = _practice.ResourceEnd;
            }
            else
            {
                scheduledStartTimeCombo.SelectedValue = _startMinutes;
                scheduledEndTimeCombo.SelectedValue = _endMinutes;
            }
        }

        /// <summary>
        /// Event that gets fired when OK button is clicked
        /// </summary>
        private void okButton_Click(object sender, EventArgs e)
        {
            // Convert.ToInt32 turns a null Value into 0. So "no resource picked" and an Id of 0
            // both fail the check below.
            _resourceId = Convert.ToInt32(resourceCombo.Value);

            if (_resourceId == 0)
            {
                MessageBox.Show(Resources.SelectResourceMessage,
                    Resources.MessageBoxHeader,
                    MessageBoxButtons.OK,
                    MessageBoxIcon.Error);

                // okButton's DialogResult is OK, so the click has already set the form's result.
                // Setting it to None keeps the dialog open for a correction.
                DialogResult = DialogResult.None;
                return;
            }

            // The calendar combo shows "(none)" when no date is picked.
            if (scheduledStartCombo.Text == "(none)" || scheduledEndCombo.Text == "(none)")
            {
                MessageBox.Show(Resources.SelectDatesMessage,
                  Resources.MessageBoxHeader,
                  MessageBoxButtons.OK,
                  MessageBoxIcon.Error);

                DialogResult = DialogResult.None;
                return;
            }

            // The time combos hold minutes since midnight as their key. A key of 540 puts the
            // check at 9:00 on the chosen day. Start and end times that are equal pass.
            if
            (
                Convert.ToDateTime(scheduledStartCombo.Value).Date.AddMinutes(
                    Convert.ToInt32(scheduledStartTimeCombo.SelectedValue)) >
                Convert.ToDateTime(scheduledEndCombo.Value).Date.AddMinutes(
                    Convert.ToInt32(scheduledEndTimeCombo.SelectedValue))
            )
            {
                MessageBox.Show(Resources.StartDateGreaterEndDate,
                    Resources.MessageBoxHeader,
                    MessageBoxButtons.OK,
                    MessageBoxIcon.Error);

                DialogResult = DialogResult.None;

                // There is only an edit to cancel when the form was opened for an existing project
                // resource.
                if (_projectResource != null)
                    _projectResource.CancelEdit();

                return;
            }

            if (_projectResource != null)
            {
                // An empty Value means no date. The form then stays open instead of storing a
                // partial range.
                if (scheduledStartCombo.Value.ToString() != String.Empty)
                {
                    var ssDate = ((DateTime)scheduledStartCombo.Value).Date;
                    var ssTime = (int)scheduledStartTimeCombo.SelectedValue;

                    // Writing the combined value back raises the date combo's ValueChanged, which
                    // reloads the available resources.
                    scheduledStartCombo.Value = ssDate.AddMinutes(ssTime);

                    _projectResource.ScheduledStart =
                        scheduledStartCombo.Value.ToString();
                }
                else
                {
                    DialogResult = DialogResult.None;
                }

                if (scheduledEndCombo.Value.ToString() != String.Empty)
                {
                    var seDate = ((DateTime)scheduledEndCombo.Value).Date;
                    var seTime = (int)scheduledEndTimeCombo.SelectedValue;

                    scheduledEndCombo.Value = seDate.AddMinutes(seTime);

                    _projectResource.ScheduledEnd =
                        scheduledEndCombo.Value.ToString();
                }
                else
                {
                    DialogResult = DialogResult.None;
                }
            }
            else
            {
                if (scheduledStartCombo.Text != "(none)")
                {
                    // The time combo's display text is appended here, so the result is parsed with
                    // the current culture's date and time format.
                    _scheduledStart.Date =
                        Convert.ToDateTime(scheduledStartCombo.Text +
                            " " + scheduledStartTimeCombo.Text);
                }

                _scheduledEnd.Date =
                   Convert.ToDateTime(scheduledEndCombo.Text +
                       " " + scheduledEndTimeCombo.Text);
            }

            // Any branch above that set DialogResult to None keeps the form open. Otherwise it
            // closes with OK.
            if (DialogResult != DialogResult.None)
                Close();
        }

        /// <summary>
        /// Event that gets fired when Cancel button is clicked
        /// </summary>
        private void cancelButton_Click(object sender, EventArgs e)
        {
            Close();
        }

        /// <summary>
        /// Setting SelectedValue in the Load handler also raises this. So the loaded time is merged
        /// into the start date straight away.
        /// </summary>
        private void scheduledStartTimeCombo_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (_projectResource != null)
            {
                if (scheduledStartCombo.Value.ToString() != String.Empty)
                {
                    var ssDate = ((DateTime)scheduledStartCombo.Value).Date;
                    var ssTime = (int)scheduledStartTimeCombo.SelectedValue;

                    scheduledStartCombo.Value = ssDate.AddMinutes(ssTime);

                    _projectResource.ScheduledStart =
                        scheduledStartCombo.Value.ToString();
                }
            }
        }

        private void scheduledEndTimeCombo_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (_projectResource != null)
            {
                if (scheduledEndCombo.Value.ToString() != String.Empty)
                {

                    var seDate = ((DateTime)scheduledEndCombo.Value).Date;
                    var seTime = (int)scheduledEndTimeCombo.SelectedValue;

                    scheduledEndCombo.Value = seDate.AddMinutes(seTime);

                    _projectResource.ScheduledEnd =
                        scheduledEndCombo.Value.ToString();
                }
            }
        }

        /// <summary>
        /// Whatever time the calendar holds is dropped. The time combo's minutes replace it, so a
        /// newly picked date keeps the chosen time.
        /// </summary>
        private void scheduledStartCombo_Leave(object sender, EventArgs e)
        {
            if (_projectResource != null)
            {
                SetStartDateTime();
            }
        }

        /// <summary>
        /// Method that sets the ScheduledStart with the ScheduledTimeStart time value
        /// </summary>
        private void SetStartDateTime()
        {
            if (scheduledStartCombo.Value.ToString() != String.Empty)
            {
                var ssDate = ((DateTime) scheduledStartCombo.Value).Date;
                var ssTime = (int)scheduledStartTimeCombo.SelectedValue;
                
                scheduledStartCombo.Value =  ssDate.AddMinutes(ssTime);
                
                _projectResource.ScheduledStart =
                    scheduledStartCombo.Value.ToString();
            }
        }

        /// <summary>
        /// Event that gets fired when the focus of the scheduledEndCombo gets lost when
        /// projectResource is passed in the parameters
        /// </summary>
        private void scheduledEndCombo_Leave(object sender, EventArgs e)
        {
            if (_projectResource != null)
            {
                SetEndDateTime();
            }
        }

        /// <summary>
        /// Method that sets the ScheduledEnd with the ScheduledTimeEnd time value when projectResource is passed
        /// </summary>
        private void SetEndDateTime()
        {
            if (scheduledEndCombo.Value.ToString() != String.Empty)
            {
                var seDate = ((DateTime)scheduledEndCombo.Value).Date;
                var seTime = (int)scheduledEndTimeCombo.SelectedValue;

                scheduledEndCombo.Value = seDate.AddMinutes(seTime);

                _projectResource.ScheduledEnd = 
                    scheduledEndCombo.Value.ToString();

            }

        }

        /// <summary>
        /// Event that gets fired when Scheduled Start Date is changed
        /// </summary>
        private void scheduledStartCombo_ValueChanged(object sender, EventArgs e)
        {
            // The end date is set before the query below runs, so the availability lookup uses the
            // new range. Setting it raises the end's ValueChanged, which also reloads.
            if (_projectResource == null)
            {
                //make the dates a priori equal
                scheduledEndCombo.Value = scheduledStartCombo.Value;
            }
            // Any pending edit on the current resource row is discarded before the list is
            // replaced.
            resourceBindingSource.CancelEdit();
            resourceBindingSource.DataSource = ResourceList.GetResourceAvailableScheduled(Convert.ToDateTime(scheduledStartCombo.Value), Convert.ToDateTime(scheduledEndCombo.Value));
        
        }

        /// <summary>
        /// Event that gets fired when Scheduled End Date is changed
        /// </summary>
        private void scheduledEndCombo_ValueChanged(object sender, EventArgs e)
        {          
            resourceBindingSource.CancelEdit();
            resourceBindingSource.DataSource = ResourceList.GetResourceAvailableScheduled(Convert.ToDateTime(scheduledStartCombo.Value), Convert.ToDateTime(scheduledEndCombo.Value));
        
        }
    }
}
