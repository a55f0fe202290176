using System.Windows.Forms;

namespace EltaRia.WindowsUI
{
	/// <summary>
	/// The dialog shown on a click in the report tree: it asks for nothing more than a confirmation,
	/// since the reports are shown unfiltered.
	/// </summary>
	public partial class ReportParameterForm : Form
	{
		public ReportParameterForm()
		{
			InitializeComponent();
		}
	}
}
