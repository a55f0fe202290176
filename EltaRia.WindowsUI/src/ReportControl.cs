using System;
using System.Collections;
using System.IO;
using EltaRia.BusinessLayer.Reporting;
using Microsoft.Reporting.WinForms;

namespace EltaRia.WindowsUI
{
	/// <summary>
	/// The Reports view of MainForm: the report chosen in the report tree, a report definition
	/// (.rdlc) from the Reports folder, filled with the list of the Reporting business objects that
	/// each of its data sets names, unfiltered.
	/// </summary>
	public partial class ReportControl : WinPart
	{
		public ReportControl()
		{
			InitializeComponent();
		}

		protected internal override object GetIdValue()
		{
			return "Reports";
		}

		/// <summary>
		/// Shows the report of the definition file; a folder of the tree shows nothing.
		/// </summary>
		public void InitializeReport(string reportPath, string reportName)
		{
			if (!File.Exists(reportPath))
				return;

			reportViewer.LocalReport.ReportPath = reportPath;
			reportViewer.LocalReport.DataSources.Clear();
			foreach (string dataSetName in reportViewer.LocalReport.GetDataSourceNames())
				reportViewer.LocalReport.DataSources.Add(new ReportDataSource(dataSetName, GetReportData(dataSetName)));
			reportViewer.RefreshReport();
		}

		/// <summary>
		/// The list that a data set names; empty criteria select every row.
		/// </summary>
		private static IEnumerable GetReportData(string dataSetName)
		{
			string all = string.Empty;
			switch (dataSetName)
			{
				case "ClientMasterList":
					return ClientMasterList.GetClientMasterList(all, all, all, all);
				case "ProjectMasterList":
					return ProjectMasterList.GetProjectMasterList(all, all, all, all, all, all, all, all, all, all, all, all);
				case "ProjectMasterInvoiceList":
					return ProjectMasterInvoiceList.GetProjectMasterInvoiceList(all, all, all, all, all, all);
				case "ProjectMasterLogList":
					return ProjectMasterLogList.GetProjectMasterLogList(all, all, all, all, all, all);
				case "ProjectMasterResourceList":
					return ProjectMasterResourceList.GetProjectMasterResourceList(all, all, all, all, all, all);
				case "ResourceMasterList":
					return ResourceMasterList.GetResourceMasterList(all);
				default:
					throw new ArgumentException("No report data is known by this name.", dataSetName);
			}
		}
	}
}
