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
			// A new assignment takes today's working day of the practice.
			Practice practice = Practice.GetPractice();
			_scheduledStart = DateTime.Today.AddMinutes(practice.ResourceStart);
			_scheduledEnd = DateTime.Today.AddMinutes(practice.ResourceEnd);
		}

		public ProjectAssignmentForm(ResourceAssignment resourceAssignment)
			: this()
		{
			_resourceAssignment = resourceAssignment;
			_scheduledStart = Convert.ToDateTime(_resourceAssignment.ScheduledStart + " " + _resourceAssignment.ScheduledTimeStart);
			_scheduledEnd = Convert.ToDateTime(_resourceAssignment.ScheduledEnd + " " + _resourceAssignment.ScheduledTimeEnd);
		}

		/// <summary>
		/// The controls show the period once their lists are bound.
		/// </summary>
		protected override void OnLoad(EventArgs e)
		{
			base.OnLoad(e);
			startDateCombo.Value = _scheduledStart.Date;
			endDateCombo.Value = _scheduledEnd.Date;
			startTimeCombo.Text = _scheduledStart.ToShortTimeString();
			endTimeCombo.Text = _scheduledEnd.ToShortTimeString();
			if (_resourceAssignment != null)
			{
				projectCombo.Value = _resourceAssignment.ProjectId;
				projectCombo.Enabled = false;
			}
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
