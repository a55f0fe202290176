using System;
using System.Windows.Forms;
using EltaRia.BusinessLayer;
using Infragistics.Win.UltraWinGrid;

namespace EltaRia.WindowsUI
{
	/// <summary>
	/// The Resources view of MainForm: every resource, ordered by the column that the Current View option
	/// set picks.
	/// </summary>
	public partial class ResourceListControl : WinPart
	{
		private string _view = "None";

		public ResourceListControl()
		{
			InitializeComponent();
			DisplayList();
			GridLayouts.LoadGridLayout(resourceGrid);
		}

		protected internal override object GetIdValue()
		{
			return "Resources";
		}

		public void DisplayList()
		{
			resourceBindingSource.DataSource = ListViews.Order(ResourceList.GetResourceList(), _view);
		}

		/// <summary>
		/// The view is a column of the list (Position) or None.
		/// </summary>
		public void ChangeView(string view)
		{
			_view = view;
			DisplayList();
		}

		public void CloseControl()
		{
			GridLayouts.SaveGridLayout(resourceGrid);
		}

		private void resourceGrid_DoubleClickRow(object sender, DoubleClickRowEventArgs e)
		{
			if (e.Row == null || !Resource.CanEditObject())
				return;
			((MainForm)FindForm()).ShowEditResource(Convert.ToInt32(e.Row.Cells["Id"].Value));
		}

		private void exportToExcelMenu_Click(object sender, EventArgs e)
		{
			((MainForm)FindForm()).ExportGridToExcel(resourceGrid, "Resources");
		}
	}
}
