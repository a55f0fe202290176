/*
 * Holds the editable list of Function child objects and guards loading and saving with role
 * checks. GetFunctions fetches every row through the data portal, with change events switched off
 * during the load. Save checks rights first. DataPortal_Update then deletes removed items and
 * inserts or updates the rest inside one transaction scope.
 */
using Csla;
using System;
using System.Data.SqlClient;
using System.Security;
using EltaRia.BusinessLayer.Security;

namespace EltaRia.BusinessLayer.Admin.Security
{
    [Serializable()]
    public class Functions : BusinessListBase<Functions, Function>
    {
        #region Business Methods

        /// <summary>
        /// Removes the first function with a matching id, and the loop stops right after because
        /// changing the list while enumerating it would throw; an id that is not present leaves the
        /// list unchanged.
        /// </summary>
        public void Remove(int id)
		{
			foreach (Function function in this)
            {
                if (function.Id == id)
                {
                    Remove(function);
                    break;
                }
            }
        }

		/// <summary>
		/// Linear search by id that returns null when no function matches.
		/// </summary>
		public Function GetfunctionById(int id)
		{
			foreach (Function function in this)
            {
                if (function.Id == id)
                {
                    return function;
                }
            }
            return null;
        }
        #endregion

        #region Factory Methods

        protected override object AddNewCore()
        {
            // Called when bound controls add a row, since AllowNew is set; the new child is added
            // to the list and returned to them.
            Function item = Function.NewFunctionAsChild();
            Add(item);
            return item;
        }

        public static bool CanAddObject()
        {
            return RoleAccess.HasRoleAccess("Add Security Roles");
        }

        public static bool CanGetObject()
        {
            return RoleAccess.HasRoleAccess("View Security Roles");
        }

        public static bool CanDeleteObject()
        {
            return RoleAccess.HasRoleAccess("Delete Security Roles");
        }

        public static bool CanEditObject()
        {
            // Add rights imply edit rights, so a user with only the add role still passes the edit
            // check in Save.
            return CanAddObject() || RoleAccess.HasRoleAccess("Edit Security Roles");
        }

        public static Functions GetFunctions()
        {
            Criteria criteria = new Criteria();
            return DataPortal.Fetch<Functions>(criteria);
        }

        private Functions()
        {
            AllowNew = true;
        }

        #endregion

        #region Save Overrides

        public override Functions Save()
        {
            // Delete rights are needed only when a removed item was already stored. A user with
            // edit but no delete role may remove a just-added function, but removing a loaded one
            // makes Save throw SecurityException.
            if (!CanEditObject() || (DeletedList.Exists(item => !item.IsNew) && !CanDeleteObject()))
                throw new SecurityException("User not authorized to save functions");

            return base.Save();
        }

        #endregion

        #region Serializable Functionality

        protected override void DataPortal_OnDataPortalInvokeComplete(DataPortalEventArgs e)
        {
            DataPortalExecutionLocation location = ApplicationContext.ExecutionLocation;
		}

		#region Data Access

		#region Data Access - Criteria
		
		[Serializable()]
		private class Criteria
		{
			public Criteria()
			{
			}
		}
		
		#endregion

		#region Data Access - Retrieve

		private void DataPortal_Fetch(Criteria criteria)
		{
			// Change events are off during the load so bound controls are not notified once per
			// row.
			this.RaiseListChangedEvents = false;
			using (SqlConnection cn = new SqlConnection(Database.SWConnection))
			{
				cn.Open();
				using (SqlCommand cm = cn.CreateCommand())
				{
					cm.CommandType = System.Data.CommandType.StoredProcedure;
					cm.CommandText = "spSchedule_Function_SelectAll";
					using(Csla.Data.SafeDataReader dr= new Csla.Data.SafeDataReader(cm.ExecuteReader()))
					{
						while (dr.Read())
                        {
                            this.Add(Function.GetFunction(dr));
                        }
                    }
                }
            }
            this.RaiseListChangedEvents = true;
        }

        #endregion

        #region Data Access - Update

        /// <summary>
        /// All deletes, inserts and updates run in one transaction scope, so a failure part way
        /// rolls back the whole save.
        /// </summary>
        [Transactional(TransactionalTypes.TransactionScope)]
        protected override void DataPortal_Update()
        {
            this.RaiseListChangedEvents = false;
            using (SqlConnection cn = new SqlConnection(Database.SWConnection))
            {
                cn.Open();
                foreach (Function item in DeletedList)
                {
                    item.DeleteSelf(cn);
                }
                // Cleared after the deletes so the same items are not deleted again on the next
                // save.
                DeletedList.Clear();
                foreach (Function item in this)
                {
                    if (item.IsNew)
                    {
                        item.Insert(cn);
                    }
                    else
                    {
                        item.Update(cn);
                    }
                }
            }
            this.RaiseListChangedEvents = true;
        }

		#endregion

		#endregion

		#endregion
	}
}
