using System;
using System.Windows.Forms;
using EltaRia.BusinessLayer;
using EltaRia.WindowsControls;
using EltaRia.WindowsUI.Properties;

namespace EltaRia.WindowsUI
{
	/// <summary>
	/// Assigns a resource to leave for a period. A new assignment is read from the form by
	/// ResourceEditForm; an existing one gets its new period on OK, inside the resource's own edit.
	/// </summary>
	public partial class LeaveAssignmentForm : Form
	{
		private ResourceLeave _resourceLeave;
		private DateTime _scheduledStart;
		private DateTime _scheduledEnd;

		public int LeaveId
		{
			get { return Convert.ToInt32(leaveCombo.Value ?? 0); }
		}

		public DateTime ScheduledStart
		{
			get { return _scheduledStart; }
		}

		public DateTime ScheduledEnd
		{
			get { return _scheduledEnd; }
		}

		public LeaveAssignmentForm()
		{
			InitializeComponent();
			leaveBindingSource.DataSource = LeaveList.GetLeaveList();
			startTimeBindingSource.DataSource = TimeList.GetList();
			endTimeBindingSource.DataSource = TimeList.GetList();
			startDateCombo.Value = DateTime.Today;
			endDateCombo.Value = DateTime.Today;
			startTimeCombo.SelectedIndex = 0;
			endTimeCombo.SelectedIndex = endTimeCombo.Items.Count - 1;
		}

		public LeaveAssignmentForm(ResourceLeave resourceLeave)
			: this()
		{
			_resourceLeave = resourceLeave;
			leaveCombo.Value = _resourceLeave.LeaveId;
			leaveCombo.Enabled = false;
			startDateCombo.Value = Convert.ToDateTime(_resourceLeave.ScheduledStart);
			endDateCombo.Value = Convert.ToDateTime(_resourceLeave.ScheduledEnd);
			startTimeCombo.Text = _resourceLeave.ScheduledTimeStart;
			endTimeCombo.Text = _resourceLeave.ScheduledTimeEnd;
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
			if (LeaveId <= 0 || _scheduledStart > _scheduledEnd)
			{
				MessageBox.Show(Resources.SelectDatesMessage, Resources.EltaRiaHeader, MessageBoxButtons.OK, MessageBoxIcon.Error);
				DialogResult = DialogResult.None;
				return;
			}
			if (_resourceLeave != null)
			{
				_resourceLeave.ScheduledStart = _scheduledStart.ToString();
				_resourceLeave.ScheduledEnd = _scheduledEnd.ToString();
			}
		}
	}
}
