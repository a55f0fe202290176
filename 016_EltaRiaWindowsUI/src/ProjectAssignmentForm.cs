using System;
using System.Windows.Forms;
using EltaRia.BusinessLayer;
using EltaRia.WindowsControls;
using EltaRia.WindowsUI.Properties;

namespace EltaRia.WindowsUI
{
	/// <summary>
	/// Assigns a resource to a project for a period. A new assignment is read from the form by
	/// ResourceEditForm; an existing one gets its new period on OK, inside the resource's own edit.
	/// </summary>
	public partial class ProjectAssignmentForm : Form
	{
		private ResourceAssignment _resourceAssignment;
		private DateTime _scheduledStart;
		private DateTime _scheduledEnd;

		public int ProjectId
		{
			get { return Convert.ToInt32(projectCombo.Value ?? 0); }
		}

		public DateTime ScheduledStart
		{
			get { return _scheduledStart; }
		}

		public DateTime ScheduledEnd
		{
			get { return _scheduledEnd; }
		}

		public ProjectAssignmentForm()
		{
			InitializeComponent();
			projectBindingSource.DataSource = ProjectList.GetProjectList();
			startTimeBindingSource.DataSource = TimeList.GetList();
			endTimeBindingSource.DataSource = TimeList.GetList();
			startDateCombo.Value = DateTime.Today;
			endDateCombo.Value = DateTime.Today;
			startTimeCombo.SelectedIndex = 0;
			endTimeCombo.SelectedIndex = endTimeCombo.Items.Count - 1;
		}

		public ProjectAssignmentForm(ResourceAssignment resourceAssignment)
			: this()
		{
			_resourceAssignment = resourceAssignment;
			projectCombo.Value = _resourceAssignment.ProjectId;
			projectCombo.Enabled = false;
			startDateCombo.Value = Convert.ToDateTime(_resourceAssignment.ScheduledStart);
			endDateCombo.Value = Convert.ToDateTime(_resourceAssignment.ScheduledEnd);
			startTimeCombo.Text = _resourceAssignment.ScheduledTimeStart;
			endTimeCombo.Text = _resourceAssignment.ScheduledTimeEnd;
		}

		/// <summary>
		/// The date of the calendar combo at the time of the time combo.
		/// </summary>
		private DateTime GetControlDateTime(EltaRiaUltraCalendarCombo calendarCombo, EltaRiaCombo timeCombo)
		{
			return Convert.ToDateTime(string.Format("{0} {1}", Convert.ToDateTime(calendarCombo.Value.ToString()).ToShortDateString(), timeCombo.Text));
		}

		private void okButton_Click(object sender, EventArgs e)
		{
			try
			{
				_scheduledStart = GetControlDateTime(startDateCombo, startTimeCombo);
				_scheduledEnd = GetControlDateTime(endDateCombo, endTimeCombo);
			}
			catch (Exception)
			{
				_scheduledStart = DateTime.MaxValue;
			}
			if (ProjectId <= 0 || _scheduledStart > _scheduledEnd)
			{
				MessageBox.Show(Resources.SelectDatesMessage, Resources.EltaRiaHeader, MessageBoxButtons.OK, MessageBoxIcon.Error);
				DialogResult = DialogResult.None;
				return;
			}
			if (_resourceAssignment != null)
			{
				_resourceAssignment.ScheduledStart = _scheduledStart.ToString();
				_resourceAssignment.ScheduledEnd = _scheduledEnd.ToString();
			}
		}
	}
}
