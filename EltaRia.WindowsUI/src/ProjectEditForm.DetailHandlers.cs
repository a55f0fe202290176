/*
 * Handles clicks and value changes on the project edit form's detail controls. The two schedule
 * buttons open the resource schedule form, passing the date from their combo for both date
 * parameters when one is set, and opening it with no dates otherwise. Choosing a client for a new
 * project writes the client into the project and copies that client's partner in as engagement
 * partner. Deleting asks for confirmation first, and the remaining handlers pass work on to form
 * helpers for milestones, new resources and the scheduled start.
 */
using System;
using System.Windows.Forms;

using Infragistics.Win;
using Csla.Core;
using EltaRia.BusinessLayer;
using EltaRia.WindowsControls;

namespace EltaRia.WindowsUI
{
    public partial class ProjectEditForm : Form
    {
        private void inventoryScheduleButton_Click(object sender, EventArgs e)
        {
            // An empty combo value takes the overload without dates, so Convert.ToDateTime is only
            // reached when there is something to convert.
            if (inventoryCountCombo.Value.ToString() != String.Empty)
                this.ShowResourceScheduleForm(Convert.ToDateTime(inventoryCountCombo.Value), Convert.ToDateTime(inventoryCountCombo.Value));
            else
                this.ShowResourceScheduleForm();
        }

        private void debtorsScheduleButton_Click(object sender, EventArgs e)
        {
            if (debtorsCirculationCombo.Value.ToString() != String.Empty)
                this.ShowResourceScheduleForm(Convert.ToDateTime(debtorsCirculationCombo.Value), Convert.ToDateTime(debtorsCirculationCombo.Value));
            else
                this.ShowResourceScheduleForm();
        }

        private void clientCombo_ValueChanged(object sender, EventArgs e)
        {
            //Setting default engagementpartner based on client 
            if (Convert.ToInt32(clientCombo.Value) > 0 && _project.IsNew)
            {
                int clientid = Convert.ToInt32(clientCombo.Value);
                // The chosen client goes into the project first: the partner's change reads every
                // binding back from the project.
                clientCombo.DataBindings["Value"].WriteValue();
                Client Client = Client.GetClient(clientid);
                _project.EngagementPartnerId = Client.PartnerId;
            }
        }

        private void setScheduledDateButton_Click(object sender, EventArgs e)
        {
            scheduledStartCombo.Value = nextScheduledStartCombo.Value;
        }

        private void deleteButton_Click(object sender, EventArgs e)
        {
            if (MessageBox.Show(String.Format("All related {0}\nwill be deleted if you delete this project.\n\nAre you sure you wish to delete?", "resources, invoices & logs"),
                EltaRia.WindowsUI.Properties.Resources.EltaRiaHeader,
                MessageBoxButtons.YesNo, MessageBoxIcon.Warning) == DialogResult.Yes)
            {
                Project.DeleteProject(_project.Id);
            }
            else
                this.DialogResult = DialogResult.None;
        }

        private void statusCombo_SelectedIndexChanged(object sender, EventArgs e)
        {
            GetProjectMilestoneByStatus();
        }

        private void newEngagementPartnerButton_Click(object sender, EventArgs e)
        {
            ShowNewResource();
        }
    }
}
