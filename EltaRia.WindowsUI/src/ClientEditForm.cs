using System;
using System.ComponentModel;
using System.Windows.Forms;

using Csla;
using EltaRia.BusinessLayer;
using EltaRia.WindowsUI.Properties;

namespace EltaRia.WindowsUI
{
	/// <summary>
	/// Edits a client: its name, group, partner and year end, its address and its contact.
	/// </summary>
	public partial class ClientEditForm : Form
	{
		private Client _client;

		public Client Client
		{
			get { return _client; }
		}

		public ClientEditForm(Client client)
		{
			InitializeComponent();

			_client = client;
			// A new client takes the first year end of the list, the one its combo shows.
			if (_client.IsNew && _client.YearEnd == 0)
				_client.YearEnd = YearEndList.DefaultYearEnd();
			// Cancel returns the client to its state when the form opened or was last applied.
			_client.BeginEdit();

			clientGroupBindingSource.DataSource = ClientGroupList.GetList();
			partnerBindingSource.DataSource = ResourceList.GetPartnerResourceList();
			yearEndBindingSource.DataSource = YearEndList.GetList();
			clientBindingSource.DataSource = _client;
			ApplyFrontEndSecurity();
		}

		private void ApplyFrontEndSecurity()
		{
			bool canEdit = Client.CanEditObject();

			okButton.Enabled = canEdit;
			applyButton.Enabled = canEdit;
			cancelButton.Enabled = canEdit;
			deleteButton.Enabled = Client.CanDeleteObject() && !_client.IsNew;

			if (!canEdit)
				FormControl.DisableGroupBoxControls(this);
		}

		private void SaveClient(bool rebind)
		{
			clientBindingSource.RaiseListChangedEvents = false;

			// The clone is saved, so a failed save leaves the form's client with the user's changes.
			Client tmpClient = _client.Clone();
			tmpClient.ApplyEdit();
			try
			{
				_client = tmpClient.Save();
				_client.BeginEdit();
				if (rebind)
				{
					clientBindingSource.DataSource = null;
					clientBindingSource.DataSource = _client;
					deleteButton.Enabled = Client.CanDeleteObject();
				}
			}
			catch (DataPortalException ex)
			{
				MessageBox.Show(ex.BusinessException.ToString(), Resources.DataPortalSaveException, MessageBoxButtons.OK, MessageBoxIcon.Warning);
			}
			catch (Exception ex)
			{
				MessageBox.Show(ex.ToString(), Resources.DataPortalSaveException, MessageBoxButtons.OK, MessageBoxIcon.Warning);
			}
			finally
			{
				clientBindingSource.RaiseListChangedEvents = true;
			}
		}

		private void okButton_Click(object sender, EventArgs e)
		{
			if (_client.BrokenRulesCollection.Count == 0)
			{
				Client unsavedClient = _client;
				SaveClient(false);
				// A failed save leaves the same object in place, so the form stays open.
				if (_client == unsavedClient)
				{
					DialogResult = DialogResult.None;
					return;
				}
				DialogResult = DialogResult.OK;
				Close();
			}
			else
			{
				ValidationMessageBox.Show(_client.BrokenRulesCollection);
				// None keeps the form open so the broken rules can be fixed.
				DialogResult = DialogResult.None;
			}
		}

		private void applyButton_Click(object sender, EventArgs e)
		{
			if (_client.BrokenRulesCollection.Count == 0)
				SaveClient(true);
			else
				ValidationMessageBox.Show(_client.BrokenRulesCollection);
		}

		private void cancelButton_Click(object sender, EventArgs e)
		{
			_client.CancelEdit();
			_client.BeginEdit();
		}

		private void closeButton_Click(object sender, EventArgs e)
		{
			Close();
		}

		private void deleteButton_Click(object sender, EventArgs e)
		{
			if (MessageBox.Show(string.Format("All related {0}\nwill be deleted if you delete this client.\n\nAre you sure you wish to delete?", "projects"),
				Resources.EltaRiaHeader, MessageBoxButtons.YesNo, MessageBoxIcon.Warning) == DialogResult.Yes)
				Client.DeleteClient(_client.Id);
			else
				DialogResult = DialogResult.None;
		}
	}
}
