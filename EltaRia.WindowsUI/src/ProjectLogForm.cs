using System;
using System.Windows.Forms;
using Csla;
using EltaRia.BusinessLayer;
using EltaRia.WindowsUI.Properties;

namespace EltaRia.WindowsUI
{
	/// <summary>
	/// The log of a project over the period the scheduling view shows; an entry added here is
	/// saved with the project at once.
	/// </summary>
	public partial class ProjectLogForm : Form
	{
		private Project _project;
		private DateTime _startDate;
		private DateTime _endDate;

		public ProjectLogForm(Project project, DateTime startDate, DateTime endDate)
		{
			InitializeComponent();
			_project = project;
			_startDate = startDate;
			_endDate = endDate;
			Text = string.Format("Project Log - {0}", _project.Name);
			addProjectLogButton.Enabled = Project.CanEditObject();
			DisplayLogs();
		}

		private void DisplayLogs()
		{
			projectLogsBindingSource.DataSource = _project.Logs.GetItemsByDate(_startDate, _endDate);
		}

		private void addProjectLogButton_Click(object sender, EventArgs e)
		{
			ProjectLogEditForm pef = new ProjectLogEditForm(_project);
			if (pef.ShowDialog() == DialogResult.OK)
			{
				try
				{
					_project.Logs.Assign(pef.ResourceId, pef.ProjectMilestoneId, pef.Comments, pef.CompleteTime);
					_project = _project.Save();
					// The new entry is dated now, so the period is widened to show it.
					if (_endDate < DateTime.Now)
						_endDate = DateTime.Now;
					DisplayLogs();
				}
				catch (DataPortalException ex)
				{
					MessageBox.Show(ex.BusinessException.ToString(), Resources.DataPortalSaveException, MessageBoxButtons.OK, MessageBoxIcon.Warning);
				}
				catch (Exception ex)
				{
					MessageBox.Show(ex.ToString(), "Error adding project log", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
				}
			}
		}
	}
}
