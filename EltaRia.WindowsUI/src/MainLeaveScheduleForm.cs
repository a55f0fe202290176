/*
 * Lets the user attach one resource to a leave type over a date range and save it. The
 * constructors store the resource, dates and optional leave and time id, and fill the lookup
 * lists. Picking a leave in the combo runs leaveCombo_ValueChanged, which loads or reuses the
 * Leave and binds one LeaveResource entry to the date controls. okButton_Click reads the dates
 * back, checks them, writes them into that entry and calls SaveLeave. The cancel, close and
 * closing handlers call CancelEdit on whatever _leave holds.
 */
using System;
using System.Windows.Forms;
using EltaRia.BusinessLayer;
using System.Collections.Generic;
using Csla;
using EltaRia.WindowsControls;
using EltaRia.Settings;
using EltaRia.WindowsUI.Properties;
using Infragistics.Win.UltraWinGrid;
using Infragistics.Win.UltraWinSchedule;

namespace EltaRia.WindowsUI
{
    public partial class MainLeaveScheduleForm : Form
    {
        /// <summary>
        /// Stays null after the first constructor until a leave type is picked; SaveLeave replaces
        /// it with the object returned by Save.
        /// </summary>
        private BusinessLayer.Leave _leave;
        private BusinessLayer.Resource _resource;
        private DateTime _startDate;
        private DateTime _endDate;
        /// <summary>
        /// Zero, as left by the first constructor, makes a leave pick fetch the leave and create a
        /// new entry; non-zero selects an existing entry of _leave.Resources to edit.
        /// </summary>
        private int _timeId;

        public Leave Leave
        {
            get { return _leave; }
        }
        public Resource Resource
        {
            get { return _resource; }
        }

        /// <summary>
        /// okButton_Click overwrites this with the value read back from the date and time controls
        /// before saving.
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
      
        /// <summary>
        /// Opens the form for a new assignment; Add and Remove stay disabled until
        /// leaveCombo_ValueChanged enables them. The hidden time combos get only the short time
        /// text, which okButton_Click later joins to the picked dates.
        /// </summary>
        public MainLeaveScheduleForm(BusinessLayer.Resource resource, DateTime startDate, DateTime endDate)
        {
            InitializeComponent();
            _resource = resource;
            _startDate = startDate;
            _endDate = endDate;

            leavesBindingSource.DataSource = BusinessLayer.LeaveList.GetLeaveList();
            startTimeBindingSource.DataSource = TimeList.GetList();
            endTimeBindingSource.DataSource = TimeList.GetList();

            resourceNameTextBox.Text = _resource.FullName;
            startDateCombo.Text = _startDate.ToString();
            endDateCombo.Text = _endDate.ToString();
            startTimeCombo.Text = _startDate.ToShortTimeString();
            endTimeCombo.Text = _endDate.ToShortTimeString();
         
            newProjectButton.Enabled = false;
            scheduleButton.Enabled = false;
            removeButton.Enabled = false;
        }

        /// <summary>
        /// Opens the form for an existing entry of the given leave; timeId selects it in
        /// leaveCombo_ValueChanged, and a zero timeId would make a leave pick replace this leave
        /// with a freshly fetched one.
        /// </summary>
        public MainLeaveScheduleForm(BusinessLayer.Leave leave, BusinessLayer.Resource resource, int timeId, DateTime startDate, DateTime endDate)
        {
            InitializeComponent();
            _leave = leave;
            _resource = resource;
            _startDate = startDate;
            _endDate = endDate;
            _timeId = timeId;

            leavesBindingSource.DataSource = BusinessLayer.LeaveList.GetLeaveList();
            leaveBindingSource.DataSource = _leave;
            startTimeBindingSource.DataSource = TimeList.GetList();
            endTimeBindingSource.DataSource = TimeList.GetList();
            resourceNameTextBox.Text = _resource.FullName;
            startDateCombo.Text = _startDate.ToString();
            endDateCombo.Text = _endDate.ToString();
            startTimeCombo.Text = _startDate.ToShortTimeString();
            endTimeCombo.Text = _endDate.ToShortTimeString();
        }

        /// <summary>
        /// List change events stay off while the business object is swapped, so bound controls do
        /// not react to a half-replaced source.
        /// </summary>
        private void SaveLeave(bool rebind)
        {
                leaveBindingSource.RaiseListChangedEvents = false;
                resourcesBindingSource.RaiseListChangedEvents = false;

                // The clone is saved, not _leave, so a failed Save leaves _leave as the same
                // unsaved object; okButton_Click compares references to detect that.
                Leave leaveTemp = _leave.Clone();
                leaveTemp.ApplyEdit();
                try
                {
                    _leave = leaveTemp.Save();
                    // Opens a new edit level on the saved object so a later CancelEdit in the
                    // close handlers rolls back only to this saved state.
                    _leave.BeginEdit();
                    if (rebind)
                    {
                        //remove biding list from binding resources
                        leaveBindingSource.DataSource = null;
                        // Both sources are detached first, then resources is chained to leave
                        // again, then leave is bound, so the resource list rebinds to the new
                        // object's Resources.
                        resourcesBindingSource.DataSource = null;
                        //build back the binding resources and bind the resource source with the data
                        resourcesBindingSource.DataSource = leaveBindingSource;
                        leaveBindingSource.DataSource = _leave;
                    }
                }
                catch (DataPortalException ex)
                {
                    MessageBox.Show(ex.BusinessException.ToString(),
                        Properties.Resources.DataPortalSaveException,
                        MessageBoxButtons.OK,
                        MessageBoxIcon.Error);
                }
                catch (Exception ex)
                {
                    MessageBox.Show(ex.ToString(),
                       Properties.Resources.DataPortalSaveException,
                       MessageBoxButtons.OK,
                       MessageBoxIcon.Warning);
                }
                finally
                {
                    // Runs on success and on either failure, so events are never left off.
                    leaveBindingSource.RaiseListChangedEvents = true;
                    resourcesBindingSource.RaiseListChangedEvents = true;
                }
        }

        private DateTime GetControlDateTime(EltaRiaUltraCalendarCombo calendarCombo, EltaRiaCombo timeCombo)
        {
            // Joins the short date of the calendar value with the time combo text and parses the
            // result; for example, a start time of "9:00 AM" is appended to the chosen day. Both
            // steps use the current culture, and a null or unparsable value throws, which
            // okButton_Click catches.
            return Convert.ToDateTime(string.Format("{0} {1}", Convert.ToDateTime(calendarCombo.Value.ToString()).ToShortDateString(), timeCombo.Text));
        }

        private void okButton_Click(object sender, EventArgs e)
        {
            // The time combos are hidden: the entry keeps the times the form was opened with.
            startTimeCombo.Text = _startDate.ToShortTimeString();
            endTimeCombo.Text = _endDate.ToShortTimeString();
            try
            {
                _startDate = GetControlDateTime(startDateCombo, startTimeCombo);
                _endDate = GetControlDateTime(endDateCombo, endTimeCombo);
            }
            catch (Exception)
            {
                MessageBox.Show(EltaRia.WindowsUI.Properties.Resources.SelectDatesMessage,
               EltaRia.WindowsUI.Properties.Resources.EltaRiaHeader,
               MessageBoxButtons.OK,
               MessageBoxIcon.Error);
                return;
            }

            // Only a start after the end is refused; equal start and end pass, and the form stays
            // open either way.
            if (_startDate > _endDate)
            {
                MessageBox.Show(EltaRia.WindowsUI.Properties.Resources.SelectDatesMessage,
                EltaRia.WindowsUI.Properties.Resources.EltaRiaHeader,
                MessageBoxButtons.OK,
                MessageBoxIcon.Error);
            }
            else 
            {
                if (_leave == null)
                {
                    MessageBox.Show("Please select a leave type.",
               EltaRia.WindowsUI.Properties.Resources.EltaRiaHeader,
               MessageBoxButtons.OK,
               MessageBoxIcon.Error);
                    return;
                }
                else
                {
                    // The entry takes the dates and times entered; its time combos are not bound
                    // back to it. There is none when the leave type picked was refused.
                    LeaveResource entry = (LeaveResource)leaveResourceBindingSource.Current;
                    if (entry != null)
                    {
                        entry.ScheduledStart = _startDate.ToString();
                        entry.ScheduledEnd = _endDate.ToString();
                    }
                    // Kept to tell after SaveLeave whether _leave was replaced, which happens only
                    // on a successful save.
                    BusinessLayer.Leave unsavedLeave = _leave;
                    SaveLeave(false);
                    // A failed save leaves the same object in place, so the form stays open.
                    if (_leave == unsavedLeave)
                        return;
                    this.DialogResult = DialogResult.OK;
                    this.Close();
                }
            }
        }

        private void applyButton_Click(object sender, EventArgs e)
        {
            if (_leave == null)
            {
                MessageBox.Show("Please select leave.",
            EltaRia.WindowsUI.Properties.Resources.EltaRiaHeader,
            MessageBoxButtons.OK,
            MessageBoxIcon.Error);
                return;
            }
            SaveLeave(true);
        }

        /// <summary>
        /// Rolls the leave back to its last edit level but leaves the form open.
        /// </summary>
        private void cancelButton_Click(object sender, EventArgs e)
        {
            if (_leave != null)
                _leave.CancelEdit();
        }

        /// <summary>
        /// DialogResult is OK even though edits are cancelled, so callers cannot tell Close from
        /// Save by the result.
        /// </summary>
        private void closeButton_Click(object sender, EventArgs e)
        {
            if (_leave != null)
                _leave.CancelEdit();
            this.DialogResult = DialogResult.OK;          
            this.Close();
        }

        /// <summary>
        /// Runs on every close, including after Save and Close, so CancelEdit may run a second
        /// time; after a save it rolls back only to the post-save edit level.
        /// </summary>
        private void MainProjectScheduleForm_FormClosing(object sender, FormClosingEventArgs e)
        {
            if (_leave != null)
                _leave.CancelEdit();
            this.DialogResult = DialogResult.OK;
        }

        private void removeButton_Click(object sender, EventArgs e)
        {
            if (resourceGrid.Selected.Rows.Count > 0)
            {
                // The TimeId cell of the first selected row is the key removed from the leave's
                // resource list.
                int timeId = int.Parse(resourceGrid.Selected.Rows[0].Cells["TimeId"].Value.ToString());
                _leave.Resources.Remove(timeId);
                SelectGridRow();
            }
        }

        /// <summary>
        /// Makes the first row both active and the only selected row; an empty grid is left as it
        /// is.
        /// </summary>
        private void SelectGridRow()
        {
            if (resourceGrid.Rows.Count > 0)
            {
                resourceGrid.ActiveRow = resourceGrid.Rows[0];
                resourceGrid.Selected.Rows.Clear();
                resourceGrid.Rows[0].Selected = true;
            }
        }

        private void ShowNewLeaveType()
        { 
            
        }

        private void leaveCombo_ValueChanged(object sender, EventArgs e)
        {
            try
            {
                // Null or empty values are ignored, so clearing the combo keeps the current leave.
                if (leaveCombo.Value != null && leaveCombo.Value.ToString() != string.Empty)
                {
                    if (_timeId == 0)
                    {
                        // A fresh leave is fetched for each pick, discarding any unsaved entry
                        // made for an earlier pick.
                        _leave = BusinessLayer.Leave.GetLeave(Convert.ToInt32(leaveCombo.Value));
                        leaveBindingSource.DataSource = _leave;
                        // Assign adds the entry, and GetItem finds it again by resource id and the
                        // same ToString date text, so both must use one format.
                        _leave.Resources.Assign(_resource.Id, _startDate, _endDate);
                        leaveResourceBindingSource.DataSource = _leave.Resources.GetItem(_resource.Id, _startDate.ToString(), _endDate.ToString());
                    }
                    else
                    {
                        // Editing an existing entry locks the leave type so the entry cannot move
                        // to a different leave.
                        leaveCombo.Enabled = false;
                       LeaveResource res = _leave.Resources.GetItem(_timeId);
                        res.ResourceId = _resource.Id;
                        res.ScheduledStart = _startDate.ToString();
                        res.ScheduledEnd = _endDate.ToString();
                        leaveResourceBindingSource.DataSource = res;
                    }
                    scheduleButton.Enabled = true;
                    removeButton.Enabled = true;
                }
            }
            catch (Exception ex)
            {
                // Any failure is only shown; leaveResourceBindingSource may then hold no entry,
                // which okButton_Click checks for.
                MessageBox.Show(ex.Message);
            }
        }

    }
}
