using System;
using System.Windows.Forms;
using EltaRia.BusinessLayer;
using Infragistics.Win.UltraWinGrid;

namespace EltaRia.WindowsUI
{
	/// <summary>
	/// The Projects view of MainForm: every project, ordered by the column that the Current View option
	/// set picks.
	/// </summary>
	public partial class ProjectListControl : WinPart
	{
		private string _view = "None";

		public ProjectListControl()
		{
			InitializeComponent();
			DisplayList();
			GridLayouts.LoadGridLayout(projectGrid);
		}

		protected internal override object GetIdValue()
		{
			return "Projects";
		}

		public void DisplayList()
		{
			projectBindingSource.DataSource = ListViews.Order(ProjectList.GetProjectList(), _view);
		}

		/// <summary>
		/// The view is a column of the list (ClientId, EngagementPartnerId, InChargeId, ProjectTypeId, ProjectStatusId) or None.
		/// </summary>
		public void ChangeView(string view)
		{
			_view = view;
			DisplayList();
		}

		public void CloseControl()
		{
			GridLayouts.SaveGridLayout(projectGrid);
		}

		private void projectGrid_DoubleClickRow(object sender, DoubleClickRowEventArgs e)
		{
			if (e.Row == null || !Project.CanEditObject())
				return;
			((MainForm)FindForm()).ShowEditProject(Convert.ToInt32(e.Row.Cells["Id"].Value));
		}

		/// <summary>
		/// The project of the active row is shown in MainForm's Selected Project pane.
		/// </summary>
		private void projectGrid_AfterRowActivate(object sender, EventArgs e)
		{
			MainForm main = FindForm() as MainForm;
			if (main != null && projectGrid.ActiveRow != null)
				main.SelectProject(Convert.ToInt32(projectGrid.ActiveRow.Cells["Id"].Value));
		}

		private void exportToExcelMenu_Click(object sender, EventArgs e)
		{
			((MainForm)FindForm()).ExportGridToExcel(projectGrid, "Projects");
		}
	}
}
