using System;
using System.Windows.Forms;
using EltaRia.BusinessLayer;
using EltaRia.WindowsControls;
using EltaRia.WindowsUI.Properties;

namespace EltaRia.WindowsUI
{
	/// <summary>
	/// Assigns a resource to a project or to leave for a period: what it is assigned to is chosen in
	/// the item combo, and the period in the date and time combos. A new assignment is read from the
	/// form by ResourceEditForm; an existing one gets its new period on OK, inside the resource's own
	/// edit. ProjectAssignmentForm and LeaveAssignmentForm say what the items are.
	/// </summary>
	public partial class AssignmentForm : Form
	{
		private DateTime _scheduledStart;
		private DateTime _scheduledEnd;
		private int _assignedId;
		private string _selectItemMessage;

		public DateTime ScheduledStart
		{
			get { return _scheduledStart; }
		}

		public DateTime ScheduledEnd
		{
			get { return _scheduledEnd; }
		}

		/// <summary>The id of the item chosen (0 while none is).</summary>
		protected int ItemId
		{
			get { return Convert.ToInt32(itemCombo.Value ?? 0); }
		}

		/// <summary>
		/// A form for assignments to <paramref name="items"/>, named <paramref name="kind"/> ("Project",
		/// "Leave"); <paramref name="selectItemMessage"/> asks for an item when none is chosen.
		/// </summary>
		protected AssignmentForm(string kind, object items, string selectItemMessage)
		{
			InitializeComponent();
			_selectItemMessage = selectItemMessage;
			Text = assignmentGroupBox.Text = kind + " Assignment";
			itemLabel.Text = kind + ":";
			itemBindingSource.DataSource = items;
			startTimeBindingSource.DataSource = TimeList.GetList();
			endTimeBindingSource.DataSource = TimeList.GetList();
			// A new assignment takes today's working day of the practice.
			Practice practice = Practice.GetPractice();
			_scheduledStart = DateTime.Today.AddMinutes(practice.ResourceStart);
			_scheduledEnd = DateTime.Today.AddMinutes(practice.ResourceEnd);
		}

		/// <summary>
		/// An existing assignment's item, which stays, and its period from its dates and times.
		/// </summary>
		protected void ShowAssignment(int assignedId, string start, string startTime, string end, string endTime)
		{
			_assignedId = assignedId;
			_scheduledStart = Convert.ToDateTime(start + " " + startTime);
			_scheduledEnd = Convert.ToDateTime(end + " " + endTime);
		}

		/// <summary>
		/// An existing assignment takes the new period, as text; a new one has none to take.
		/// </summary>
		protected virtual void ApplyPeriod(string start, string end)
		{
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
			if (_assignedId != 0)
			{
				itemCombo.Value = _assignedId;
				itemCombo.Enabled = false;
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
			if (ItemId <= 0 || _scheduledStart > _scheduledEnd)
			{
				MessageBox.Show(ItemId <= 0 ? _selectItemMessage : Resources.SelectDatesMessage, Resources.EltaRiaHeader, MessageBoxButtons.OK, MessageBoxIcon.Error);
				DialogResult = DialogResult.None;
				return;
			}
			ApplyPeriod(_scheduledStart.ToString(), _scheduledEnd.ToString());
		}
	}
}
