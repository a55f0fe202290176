using System;
using System.Collections;
using System.Collections.Generic;
using System.Windows.Forms;
using Microsoft.Reporting.WinForms;

namespace EltaRia.WindowsUI
{
	/// <summary>
	/// Shows a report embedded in this assembly, its data sets filled in the order the definition
	/// names them with the parameters in the same order: the first data set gets the first
	/// parameter, and so on.
	/// </summary>
	public partial class ReportForm : Form
	{
		public ReportForm(ArrayList parameters, string reportResource)
		{
			InitializeComponent();

			reportViewer.LocalReport.ReportEmbeddedResource = reportResource;
			IList<string> dataSetNames = reportViewer.LocalReport.GetDataSourceNames();
			for (int i = 0; i < dataSetNames.Count && i < parameters.Count; i++)
				reportViewer.LocalReport.DataSources.Add(new ReportDataSource(dataSetNames[i], parameters[i]));
		}

		protected override void OnLoad(EventArgs e)
		{
			base.OnLoad(e);
			reportViewer.RefreshReport();
		}
	}
}
