/*
 * Specializes the assignment form for leave: the base gets the leave list and a prompt, an
 * existing resource leave is shown through ShowAssignment, and the overridden ApplyPeriod writes
 * the chosen start and end back onto that leave.
 */
using EltaRia.BusinessLayer;

namespace EltaRia.WindowsUI
{
	/// <summary>
	/// Assigns a resource to leave for a period (see AssignmentForm).
	/// </summary>
	public class LeaveAssignmentForm : AssignmentForm
	{
		private ResourceLeave _resourceLeave;

		public int LeaveId
		{
			get { return ItemId; }
		}

		public LeaveAssignmentForm()
			: base("Leave", LeaveList.GetLeaveList(), EltaRia.WindowsUI.Properties.Resources.SelectLeaveMessage)
		{
		}

		public LeaveAssignmentForm(ResourceLeave resourceLeave)
			: this()
		{
			_resourceLeave = resourceLeave;
			ShowAssignment(resourceLeave.LeaveId, resourceLeave.ScheduledStart, resourceLeave.ScheduledTimeStart,
				resourceLeave.ScheduledEnd, resourceLeave.ScheduledTimeEnd);
		}

		protected override void ApplyPeriod(string start, string end)
		{
			// A form made with the parameterless constructor holds no leave, so the period is not
			// stored here.
			if (_resourceLeave != null)
			{
				_resourceLeave.ScheduledStart = start;
				_resourceLeave.ScheduledEnd = end;
			}
		}
	}
}
