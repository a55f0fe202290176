/*
 * Holds the invoices of one project as a child collection. The parent creates it empty or fills it
 * from a reader, callers edit it through Assign and Remove, and the parent saves it by calling
 * Update with an open connection. Update first deletes invoices removed from the list, then
 * inserts new ones and updates the rest. Adding or removing items, and each invoice's TotalChanged
 * event, lead to SumAmounts, which totals InvoiceAmount over the current items.
 */
using System;
using System.Data.SqlClient;
using System.ComponentModel;
using EltaRia.BusinessLayer.Security;
using Csla;
using Csla.Data;

namespace EltaRia.BusinessLayer
{
    [Serializable]
    public class ProjectInvoices : BusinessListBase<ProjectInvoices, ProjectInvoice>
    {
        /// <summary>
        /// Linear search by database id that returns the first match, or null when no invoice has
        /// that id.
        /// </summary>
        public ProjectInvoice GetItem(int invoiceId)
        {
            foreach (ProjectInvoice invoice in this)
            {
                if (invoice.Id.Equals(invoiceId))
                    return invoice;
            }
            return null;
        }

        #region Public methods

        /// <summary>
        /// Add a new invoice to the project.
        /// </summary>
        public void Assign(int invoiceTypeId, string invoiceNumber, decimal invoiceAmount, DateTime invoiceDate)
        {
            ProjectInvoice invoice = ProjectInvoice.NewProjectInvoice(invoiceTypeId, invoiceNumber, invoiceAmount, invoiceDate);
            Add(invoice);
        }

        /// <summary>
        /// Remove an invoice from the project.
        /// </summary>
        /// <param name="invoiceId">The database id of the invoice</param>
        public void Remove(int invoiceId)
        {
            foreach (ProjectInvoice invoice in this)
            {
                if (invoice.Id.Equals(invoiceId))
                {
                    // In CSLA, removing a child moves it to DeletedList so that Update can delete
                    // it later. The break is needed because the list changed during the foreach,
                    // and going on to the next item would throw InvalidOperationException.
                    Remove(invoice);
                    break;
                }
            }
        }
        #endregion

        #region Factory Methods
        internal static ProjectInvoices NewProjectInvoices()
        {
            return new ProjectInvoices();
        }

        internal static ProjectInvoices GetProjectInvoices(SafeDataReader dr)
        {
            return new ProjectInvoices(dr);
        }

        private ProjectInvoices()
        {
            // Marks the list as a child, so it is saved through its parent instead of by calling
            // Save on it directly.
            MarkAsChild();
        }

        private ProjectInvoices(SafeDataReader dr)
        {
            MarkAsChild();
            Fetch(dr);
        }

        /// <summary>
        /// Reads every remaining row of the reader and creates one invoice per row. The caller must
        /// position the reader on the invoice result set.
        /// </summary>
        private void Fetch(SafeDataReader dr)
        {
            RaiseListChangedEvents = false;
            while (dr.Read())
            {
                Add(ProjectInvoice.GetProjectInvoice(dr));
            }
            RaiseListChangedEvents = true;
        }
        #endregion

        #region Update
        internal void Update(SqlConnection cn, Project project)
        {
            RaiseListChangedEvents = false;

            // update (thus deleting) any deleted child objects
            foreach (ProjectInvoice invoice in DeletedList)
            {
                invoice.DeleteSelf(cn);
            }
            // now that they are deleted, remove them from memory too
            DeletedList.Clear();

            // add/update any current child objects
            foreach (ProjectInvoice invoice in this)
            {
                // IsNew decides between insert and update. Both calls get the shared connection
                // and the parent project.
                if (invoice.IsNew)
                {
                    invoice.Insert(cn, project);
                }
                else
                {
                    invoice.Update(cn, project);
                }
            }
            RaiseListChangedEvents = true;
        }
        #endregion

        #region Totals
        protected override void OnListChanged(ListChangedEventArgs e)
        {
            switch (e.ListChangedType)
            {
                case ListChangedType.ItemAdded:
                    // Hooks the new invoice's TotalChanged event so that later amount changes also
                    // rerun the total.
                    Items[e.NewIndex].TotalChanged += OnTotalChanged;
                    OnTotalChanged(this, new PropertyChangedEventArgs("ProjectInvoices-ListChanged"));
                    break;
                case ListChangedType.ItemDeleted:
                    OnTotalChanged(this, new PropertyChangedEventArgs("ProjectInvoices-ListChanged"));
                    break;
            }
            base.OnListChanged(e);
        }

        protected void OnTotalChanged(object sender, PropertyChangedEventArgs e)
        {
            SumAmounts();
        }

        /// <summary>
        /// For example, invoices of 100.00 and 250.50 give 350.50, and an empty list gives 0.
        /// </summary>
        internal decimal SumAmounts()
        {
            decimal total = 0;

            foreach (ProjectInvoice invoice in this)
                total += invoice.InvoiceAmount;

            return total;
        }
        #endregion
    }
}
