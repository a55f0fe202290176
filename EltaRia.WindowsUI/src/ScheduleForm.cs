/*
 * Collects a project, a resource and a start and end, each built from a calendar date plus a time
 * list entry, and saves them as part of the project. The constructors only store ids and dates in
 * fields. OnLoad pushes them into the combos once the lists are bound, and a changed client
 * reloads the project list. OK parses and checks the input, then either updates the entry of a
 * time id or assigns the resource anew, and saves the project.
 */
using System;
using System.Windows.Forms;
using Csla;
using EltaRia.BusinessLayer;
using EltaRia.WindowsControls;
using EltaRia.WindowsUI.Properties;

namespace EltaRia.WindowsUI
{
	/// <summary>
	/// A schedule entry: a resource on a client's project for a period, saved with the project.
	/// Opened from the scheduling view for a new entry (with or without a resource or a project
	/// chosen) or for the entry of a time id. From a resource's row, Leave... closes the form with
	/// Abort so that MainForm opens the leave schedule instead.
	/// </summary>
	public partial class ScheduleForm : Form
	{
		/// <summary>
		/// Above 0 means an existing entry is edited; 0 means a new one is assigned.
		/// </summary>
		private int _timeId;
		private int _clientId;
		private int _projectId;
		private int _resourceId;
		private DateTime _startDate;
		private DateTime _endDate;

		public ScheduleForm(DateTime startDate, DateTime endDate)
		{
			InitializeComponent();
			clientBindingSource.DataSource = ClientList.GetClientList();
			resourceBindingSource.DataSource = ResourceList.GetSchedulableResourceList();
			startTimeBindingSource.DataSource = TimeList.GetList();
			endTimeBindingSource.DataSource = TimeList.GetList();
			_startDate = startDate;
			_endDate = endDate;
		}

		public ScheduleForm(int resourceId, DateTime startDate, DateTime endDate)
			: this(startDate, endDate)
		{
			_resourceId = resourceId;
			leaveButton.Visible = true;
		}

		public ScheduleForm(int clientId, int projectId, DateTime startDate, DateTime endDate)
			: this(startDate, endDate)
		{
			_clientId = clientId;
			_projectId = projectId;
			// The entry stays on the given project, so neither choice can be changed.
			clientCombo.Enabled = false;
			projectCombo.Enabled = false;
		}

		public ScheduleForm(int clientId, int projectId, int resourceId, int timeId, DateTime startDate, DateTime endDate)
			: this(clientId, projectId, startDate, endDate)
		{
			_timeId = timeId;
			_resourceId = resourceId;
		}

		protected override void OnLoad(EventArgs e)
		{
			base.OnLoad(e);
			startDateCombo.Value = _startDate.Date;
			endDateCombo.Value = _endDate.Date;
			startTimeCombo.Text = _startDate.ToShortTimeString();
			endTimeCombo.Text = _endDate.ToShortTimeString();
			// The client is set before the project because its ValueChanged handler loads the
			// project list that the project id is looked up in; an id of 0 leaves its combo empty.
			if (_clientId > 0)
				clientCombo.Value = _clientId;
			if (_projectId > 0)
				projectCombo.Value = _projectId;
			if (_resourceId > 0)
				resourceCombo.Value = _resourceId;
		}

		private void clientCombo_ValueChanged(object sender, EventArgs e)
		{
			// No client clears the project list.
			int clientId = Convert.ToInt32(clientCombo.Value ?? 0);
			projectBindingSource.DataSource = clientId > 0 ? ProjectList.GetProjectList(clientId) : null;
		}

		private DateTime GetControlDateTime(EltaRiaUltraCalendarCombo calendarCombo, EltaRiaCombo timeCombo)
		{
			// Joins the calendar's date with the time text: a date of the 3rd and "09:30" parse
			// back as the 3rd at 09:30. A missing or unparsable value throws, which okButton_Click
			// catches.
			return Convert.ToDateTime(string.Format("{0} {1}", Convert.ToDateTime(calendarCombo.Value.ToString()).ToShortDateString(), timeCombo.Text));
		}

		private void okButton_Click(object sender, EventArgs e)
		{
			// Overrides the button's OK result so that any failed check below leaves the form
			// open; only a successful save sets OK and closes.
			DialogResult = DialogResult.None;
			DateTime start, end;
			try
			{
				start = GetControlDateTime(startDateCombo, startTimeCombo);
				end = GetControlDateTime(endDateCombo, endTimeCombo);
			}
			catch (Exception)
			{
				MessageBox.Show(Resources.SelectDatesMessage, Resources.EltaRiaHeader, MessageBoxButtons.OK, MessageBoxIcon.Error);
				return;
			}
			int projectId = Convert.ToInt32(projectCombo.Value ?? 0);
			int resourceId = Convert.ToInt32(resourceCombo.Value ?? 0);
			if (start > end || projectId <= 0 || resourceId <= 0)
			{
				// Only one message is shown, picked in order: project, then resource, then dates.
				MessageBox.Show(projectId <= 0 ? Resources.SelectProjectMessage : resourceId <= 0 ? Resources.SelectResourceMessage : Resources.SelectDatesMessage,
					Resources.EltaRiaHeader, MessageBoxButtons.OK, MessageBoxIcon.Error);
				return;
			}
			try
			{
				Project project = Project.GetProject(projectId);
				if (_timeId > 0)
				{
					// An existing entry is changed in place, without the conflict check that a new
					// assignment gets.
					ProjectResource entry = project.Resources.GetItem(_timeId);
					entry.ResourceId = resourceId;
					entry.ScheduledStart = start.ToString();
					entry.ScheduledEnd = end.ToString();
				}
				else
				{
					// Answering No returns with the form still open and nothing assigned.
					if (project.Resources.HasConflicts(resourceId, start, end)
						&& MessageBox.Show(Resources.ResourceConflictMessage.Replace("\\n", "\n"), Resources.EltaRiaHeader,
							MessageBoxButtons.YesNo, MessageBoxIcon.Question) != DialogResult.Yes)
						return;
					project.Resources.Assign(resourceId, start, end);
				}
				project.Save();
				DialogResult = DialogResult.OK;
				Close();
			}
			catch (InvalidOperationException ex)
			{
				MessageBox.Show(ex.Message, "Error Scheduling", MessageBoxButtons.OK, MessageBoxIcon.Information);
			}
			catch (DataPortalException ex)
			{
				MessageBox.Show(ex.BusinessException.ToString(), Resources.DataPortalSaveException, MessageBoxButtons.OK, MessageBoxIcon.Warning);
			}
		}
	}
}
