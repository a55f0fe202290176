/*
 * Edits one project invoice in a dialog: the form fills its type list and defaults, copies an
 * existing invoice into the controls, and selects its type in OnLoad after binding. OK checks the
 * amount and date, then writes the values back to an existing invoice; for a new one the caller
 * reads the public properties.
 */
using System;
using System.Windows.Forms;
using EltaRia.BusinessLayer;

namespace EltaRia.WindowsUI
{
	/// <summary>
	/// An invoice of a project. A new invoice is read from the form by its caller; an existing one
	/// is changed in place on OK, inside the project's own edit.
	/// </summary>
	public partial class ProjectInvoiceEditForm : Form
	{
		private ProjectInvoice _projectInvoice;

		public int ProjectInvoiceTypeId
		{
			// With no type selected, SelectedValue is null and the id comes out as 0.
			get { return Convert.ToInt32(invoiceTypeCombo.SelectedValue ?? 0); }
		}

		public string InvoiceNumber
		{
			get { return invoiceNumberTextBox.Text; }
		}

		public decimal InvoiceAmount
		{
			get { return Convert.ToDecimal(invoiceAmountTextBox.Text); }
		}

		public DateTime InvoiceDate
		{
			get { return Convert.ToDateTime(invoiceDateCombo.Value); }
		}

		public ProjectInvoiceEditForm()
		{
			InitializeComponent();
			invoiceTypeBindingSource.DataSource = InvoiceTypeList.GetList();
			invoiceDateCombo.Value = DateTime.Today;
			invoiceAmountTextBox.Text = "0";
		}

		public ProjectInvoiceEditForm(ProjectInvoice projectInvoice)
			: this()
		{
			_projectInvoice = projectInvoice;
			invoiceNumberTextBox.Text = _projectInvoice.InvoiceNumber;
			invoiceAmountTextBox.Text = _projectInvoice.InvoiceAmount.ToString();
			// An empty stored date leaves the default of today.
			if (_projectInvoice.InvoiceDate != string.Empty)
				invoiceDateCombo.Value = Convert.ToDateTime(_projectInvoice.InvoiceDate);
		}

		protected override void OnLoad(EventArgs e)
		{
			base.OnLoad(e);
			if (_projectInvoice != null)
				invoiceTypeCombo.SelectedValue = _projectInvoice.InvoiceTypeId;
		}

		private void okButton_Click(object sender, EventArgs e)
		{
			decimal amount;
			if (!decimal.TryParse(invoiceAmountTextBox.Text, out amount) || invoiceDateCombo.Value == null || invoiceDateCombo.Value == DBNull.Value)
			{
				ValidationMessageBox.Show("Invoice Amount and Date");
				// Clearing the result keeps the dialog open, overriding the OK button's own
				// DialogResult.
				DialogResult = DialogResult.None;
				return;
			}
			if (_projectInvoice == null)
				return;
			_projectInvoice.InvoiceTypeId = ProjectInvoiceTypeId;
			_projectInvoice.InvoiceNumber = InvoiceNumber;
			_projectInvoice.InvoiceAmount = InvoiceAmount;
			// The date is stored back as a short date string, the form the second constructor
			// parses.
			_projectInvoice.InvoiceDate = InvoiceDate.ToShortDateString();
		}
	}
}
