/*
 * Loads, edits and saves the full set of invoice types as one editable collection. GetInvoiceTypes
 * goes through the data portal to DataPortal_Fetch, which reads each row of a stored procedure
 * into an InvoiceType child. Callers then add, remove or edit items and call Save. Save checks
 * role rights before the base save runs DataPortal_Update over one shared connection. Save and the
 * server-side completion hook both clear the InvoiceTypeList cache, so lookups reload after a
 * change.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using Csla;
using Csla.Validation;
using Csla.Data;
using EltaRia.BusinessLayer.Security;

namespace EltaRia.BusinessLayer.Admin
{
    [Serializable()]
    public class InvoiceTypes : BusinessListBase<InvoiceTypes, InvoiceType>
    {
        #region Factory Methods

        /// <summary>
        /// Returns a collection of all the invoice types.
        /// </summary>
        /// <returns></returns>
        public static InvoiceTypes GetInvoiceTypes()
        {
			// The empty Criteria only selects the DataPortal_Fetch overload; no filter is applied.
			return DataPortal.Fetch<InvoiceTypes>(new Criteria());
        }

        #endregion

        #region Security

        public static bool CanAddObject()
        {
            return RoleAccess.HasRoleAccess("Add Invoice Types");
        }

        public static bool CanGetObject()
        {
            return RoleAccess.HasRoleAccess("View Invoice Types");
        }

        public static bool CanDeleteObject()
        {
            return RoleAccess.HasRoleAccess("Delete Invoice Types");
        }

        /// <summary>
        /// Add rights imply edit rights, so a user with only Add Invoice Types can still save;
        /// otherwise the edit role decides.
        /// </summary>
        public static bool CanEditObject()
        {
            if (CanAddObject())
                return true;
            else
                return RoleAccess.HasRoleAccess("Edit Invoice Types");
        }

        #endregion

        #region Constructors

        private InvoiceTypes()
        {
            AllowNew = true;
        }
        #endregion

        #region Get, Delete, Save Invoice Type

        /// <summary>
        /// Remove the invoice type.
        /// </summary>
        /// <param name="id"></param>
        public void Remove(int id)
        {
            foreach (InvoiceType item in this)
            {
                if (item.Id == id)
                {
                    Remove(item);
                    // Only the first matching item is removed, and the loop ends at once because
                    // the collection has just changed; an id with no match leaves the list as it
                    // is.
                    break;
                }
            }
        }

        /// <summary>
        /// Returns an invoice type for a given id.
        /// </summary>
        /// <param name="id">Id</param>
        /// <returns></returns>
        public InvoiceType GetInvoiceTypeById(int id)
        {
            foreach (InvoiceType item in this)
            {
                if (item.Id == id)
                    return item;
            }
            // No match, including on an empty list, gives null rather than an exception.
            return null;
        }

        /// <summary>
        /// Creates a new invoice type and adds it to the collection.
        /// </summary>
        /// <returns></returns>
        protected override object AddNewCore()
        {
            InvoiceType item = InvoiceType.NewInvoiceType();
            Add(item);
            return item;
        }

        /// <summary>
        /// Overides the Save method to make sure the user has permission
        /// </summary>
        public override InvoiceTypes Save()
        {
			// Edit rights are always needed. Delete rights are needed only when a removed item
			// already exists in the database: removing a never-saved (IsNew) item leaves nothing
			// to delete, so it passes with edit rights alone.
			if (!CanEditObject() || (DeletedList.Exists(item => !item.IsNew) && !CanDeleteObject()))
                throw new System.Security.SecurityException("User not authorized to save invoice types");

            InvoiceTypes invoiceTypes = base.Save();
            // Runs only after base.Save returns, so a save that throws leaves the cache in place.
            InvoiceTypeList.InvalidateCache();

            return invoiceTypes;
        }

        protected override void DataPortal_OnDataPortalInvokeComplete(DataPortalEventArgs e)
        {
            // Clears the cache in the server process after any data portal call finishes there,
            // since Save's own invalidation runs where Save was called.
            if (ApplicationContext.ExecutionLocation == ApplicationContext.ExecutionLocations.Server)
                InvoiceTypeList.InvalidateCache();
        }

        #endregion

        #region Data Access

        /// <summary>
        /// Loads a InvoiceType collection.
        /// </summary>
        private void DataPortal_Fetch(Criteria criteria)
        {
            // Suppresses one change event per added row during the load.
            RaiseListChangedEvents = false;

            using (SqlConnection cn = new SqlConnection(Database.SWConnection))
            {
                cn.Open();

                using (SqlCommand cm = cn.CreateCommand())
                {
                    cm.CommandType = CommandType.StoredProcedure;
                    cm.CommandText = "spSchedule_InvoiceType_SelectAll";
                    using (SafeDataReader dr = new SafeDataReader(cm.ExecuteReader()))
                    {
                        while (dr.Read())
                        {
                            Add(InvoiceType.GetInvoiceType(dr));
                        }
                    }
                }
            }

            RaiseListChangedEvents = true;
        }

        /// <summary>
        ///  Updates the invoice type collection.
        /// </summary>
        protected override void DataPortal_Update()
        {
            RaiseListChangedEvents = false;

            using (SqlConnection cn = new SqlConnection(Database.SWConnection))
            {
                cn.Open();

                // delete any deleted Invoice Types
                foreach (InvoiceType item in DeletedList)
                    item.DeleteSelf(cn);

                // Deletes run first on the same connection; clearing the list afterwards keeps
                // those items from being deleted again on a later save.
                DeletedList.Clear();

                // add or update any new or changed InvoiceType
                foreach (InvoiceType item in this)
                {
                    // IsNew picks the insert path for added items and the update path for loaded
                    // ones.
                    if (item.IsNew)
                        item.Insert(cn);
                    else
                        item.Update(cn);
                }
            }

            RaiseListChangedEvents = true;
        }

        #endregion

        #region Criteria

        /// <summary>
        /// Carries no data; it exists so the data portal can match DataPortal_Fetch.
        /// </summary>
        [Serializable()]
        private class Criteria
        {
            public Criteria()
            { }
        }

        #endregion
    }
}
