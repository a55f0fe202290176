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
			// A new assignment takes today's working day of the practice.
			Practice practice = Practice.GetPractice();
			_scheduledStart = DateTime.Today.AddMinutes(practice.ResourceStart);
			_scheduledEnd = DateTime.Today.AddMinutes(practice.ResourceEnd);
		}

		public LeaveAssignmentForm(ResourceLeave resourceLeave)
			: this()
		{
			_resourceLeave = resourceLeave;
			_scheduledStart = Convert.ToDateTime(_resourceLeave.ScheduledStart + " " + _resourceLeave.ScheduledTimeStart);
			_scheduledEnd = Convert.ToDateTime(_resourceLeave.ScheduledEnd + " " + _resourceLeave.ScheduledTimeEnd);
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
			if (_resourceLeave != null)
			{
				leaveCombo.Value = _resourceLeave.LeaveId;
				leaveCombo.Enabled = false;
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
