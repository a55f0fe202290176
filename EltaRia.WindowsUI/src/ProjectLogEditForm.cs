using System;
using System.Windows.Forms;
using EltaRia.BusinessLayer;

namespace EltaRia.WindowsUI
{
	/// <summary>
	/// A log entry of a project: who logged it, at which milestone, the time it took and the
	/// comments. A new entry is read from the form by its caller; an existing one is changed in
	/// place on OK, inside the project's own edit.
	/// </summary>
	public partial class ProjectLogEditForm : Form
	{
		private Project _project;
		private ProjectLog _projectLog;

		public int ResourceId
		{
			get { return Convert.ToInt32(resourceCombo.Value ?? 0); }
		}

		public int ProjectMilestoneId
		{
			get { return Convert.ToInt32(milestoneCombo.SelectedValue ?? 0); }
		}

		public string Comments
		{
			get { return commentsTextBox.Text; }
		}

		public int CompleteTime
		{
			get { return Convert.ToInt32(completeTimeCombo.SelectedValue ?? 0); }
		}

		public ProjectLogEditForm(Project project)
		{
			InitializeComponent();
			_project = project;
			resourceBindingSource.DataSource = ResourceList.GetResourceList();
			// Every milestone, as the project's log grid shows them: an entry logged at a milestone of
			// an earlier status keeps it.
			milestoneBindingSource.DataSource = ProjectMilestoneList.GetList();
			timeBindingSource.DataSource = TimeList.GetList();
		}

		/// <summary>
		/// The controls show the entry, or the project's in-charge and milestone for a new one,
		/// once their lists are bound.
		/// </summary>
		protected override void OnLoad(EventArgs e)
		{
			base.OnLoad(e);
			if (_projectLog == null)
			{
				resourceCombo.Value = _project.InChargeId;
				milestoneCombo.SelectedValue = _project.MilestoneId;
				return;
			}
			resourceCombo.Value = _projectLog.ResourceId;
			milestoneCombo.SelectedValue = _projectLog.ProjectMilestoneId;
			completeTimeCombo.SelectedValue = _projectLog.CompleteTime;
			commentsTextBox.Text = _projectLog.Comments;
		}

		public ProjectLogEditForm(ProjectLog projectLog, Project project)
			: this(project)
		{
			_projectLog = projectLog;
		}

		private void okButton_Click(object sender, EventArgs e)
		{
			if (_projectLog == null)
				return;
			_projectLog.ResourceId = ResourceId;
			_projectLog.ProjectMilestoneId = ProjectMilestoneId;
			_projectLog.CompleteTime = CompleteTime;
			_projectLog.Comments = Comments;
		}
	}
}
