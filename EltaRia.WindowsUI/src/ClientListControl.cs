using System;
using System.Windows.Forms;
using EltaRia.BusinessLayer;
using Infragistics.Win.UltraWinGrid;

namespace EltaRia.WindowsUI
{
	/// <summary>
	/// The Clients view of MainForm: the clients of the node chosen in ClientTree, ordered by the
	/// column that the Current View option set picks.
	/// </summary>
	public partial class ClientListControl : WinPart
	{
		private string _selectedView = "allClients";
		private string _view = "None";

		public ClientListControl()
		{
			InitializeComponent();
			DisplayList();
			GridLayouts.LoadGridLayout(clientGrid);
		}

		protected internal override object GetIdValue()
		{
			return "Clients";
		}

		/// <summary>
		/// Reloads the list of the tree node shown last.
		/// </summary>
		public void DisplayList()
		{
			DisplayList(_selectedView);
		}

		/// <summary>
		/// The key is a ClientTree node: allClients, withProjects or withoutProjects.
		/// </summary>
		public void DisplayList(string selectedView)
		{
			_selectedView = selectedView;
			clientBindingSource.DataSource = ListViews.Order(ClientList.GetClientList(selectedView), _view);
		}

		/// <summary>
		/// The view is a column of the list (ClientGroupId, PartnerId, YearEnd) or None.
		/// </summary>
		public void ChangeView(string view)
		{
			_view = view;
			DisplayList();
		}

		public void CloseControl()
		{
			GridLayouts.SaveGridLayout(clientGrid);
		}

		private void clientGrid_DoubleClickRow(object sender, DoubleClickRowEventArgs e)
		{
			if (e.Row == null || !Client.CanEditObject())
				return;
			((MainForm)FindForm()).ShowEditClient(Convert.ToInt32(e.Row.Cells["Id"].Value));
		}

		/// <summary>
		/// A new project for the client of the active row.
		/// </summary>
		private void newProjectMenu_Click(object sender, EventArgs e)
		{
			if (clientGrid.ActiveRow != null)
				((MainForm)FindForm()).ShowProjectWithClient(Convert.ToInt32(clientGrid.ActiveRow.Cells["Id"].Value));
		}

		private void exportToExcelMenu_Click(object sender, EventArgs e)
		{
			((MainForm)FindForm()).ExportGridToExcel(clientGrid, "Clients");
		}
	}

	/// <summary>
	/// The views of the list controls: a list ordered by the column the view names, so the rows of
	/// one value stand together; None, or a name that is no column of the list, keeps its order.
	/// </summary>
	internal static class ListViews
	{
		public static System.Collections.IList Order<T>(System.Collections.Generic.IEnumerable<T> list, string view)
		{
			System.ComponentModel.PropertyDescriptor column = System.ComponentModel.TypeDescriptor.GetProperties(typeof(T)).Find(view ?? string.Empty, false);
			if (column == null)
				return new System.Collections.Generic.List<T>(list);
			return System.Linq.Enumerable.ToList(System.Linq.Enumerable.OrderBy(list, item => column.GetValue(item)));
		}
	}
}
