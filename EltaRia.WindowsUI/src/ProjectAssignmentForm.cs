/*
 * Specialises AssignmentForm for projects: the base gets the project list and a selection prompt,
 * ProjectId returns its ItemId, and a ResourceAssignment passed in is shown on open and receives
 * the start and end given to ApplyPeriod.
 */
using EltaRia.BusinessLayer;

namespace EltaRia.WindowsUI
{
	/// <summary>
	/// Assigns a resource to a project for a period (see AssignmentForm).
	/// </summary>
	public class ProjectAssignmentForm : AssignmentForm
	{
		private ResourceAssignment _resourceAssignment;

		public int ProjectId
		{
			get { return ItemId; }
		}

		public ProjectAssignmentForm()
			: base("Project", ProjectList.GetProjectList(), EltaRia.WindowsUI.Properties.Resources.SelectProjectMessage)
		{
		}

		public ProjectAssignmentForm(ResourceAssignment resourceAssignment)
			: this()
		{
			_resourceAssignment = resourceAssignment;
			ShowAssignment(resourceAssignment.ProjectId, resourceAssignment.ScheduledStart, resourceAssignment.ScheduledTimeStart,
				resourceAssignment.ScheduledEnd, resourceAssignment.ScheduledTimeEnd);
		}

		protected override void ApplyPeriod(string start, string end)
		{
			// A form built with the parameterless constructor holds no assignment, so the period
			// is dropped.
			if (_resourceAssignment != null)
			{
				_resourceAssignment.ScheduledStart = start;
				_resourceAssignment.ScheduledEnd = end;
			}
		}
	}
}
