using System;
using System.Collections.Generic;
using System.Windows.Forms;
using EltaRia.BusinessLayer;

namespace EltaRia.WindowsUI
{
	/// <summary>
	/// Picks e-mail recipients from the resources that have an e-mail address; OK hands on the
	/// addresses of the checked ones, comma separated.
	/// </summary>
	public partial class RecipientListForm : Form
	{
		private readonly List<string> _emails = new List<string>();
		private string _recipientList = string.Empty;

		public RecipientListForm()
		{
			InitializeComponent();

			foreach (ResourceInfo resource in ResourceList.GetResourceList())
			{
				if (!string.IsNullOrEmpty(resource.Email))
				{
					_emails.Add(resource.Email);
					recipientListBox.Items.Add(string.Format("{0} <{1}>", resource.Name, resource.Email));
				}
			}
		}

		/// <summary>
		/// The addresses checked when OK was clicked.
		/// </summary>
		public string RecipientList
		{
			get { return _recipientList; }
		}

		private void okButton_Click(object sender, EventArgs e)
		{
			List<string> checkedEmails = new List<string>();
			foreach (int index in recipientListBox.CheckedIndices)
				checkedEmails.Add(_emails[index]);
			_recipientList = string.Join(", ", checkedEmails.ToArray());
		}
	}
}
