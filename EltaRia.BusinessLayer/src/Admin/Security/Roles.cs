/*
 * Holds the editable list of security roles as one root collection. GetRoles refuses callers
 * without the view role and otherwise loads all roles through the data portal. Callers then add,
 * edit or remove roles and call Save, which checks edit and delete rights. DataPortal_Update then
 * writes every change on one connection inside a transaction. Lookup and removal by id walk the
 * list from the start.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using System.Security.Principal;
using System.Security;
using Csla;
using Csla.Data;
using EltaRia.Security;
using EltaRia.BusinessLayer.Security;

namespace EltaRia.BusinessLayer.Admin.Security
{
    [Serializable]
	public class Roles : BusinessListBase<Roles, Role>
	{
        #region Business Methods
		
        /// <summary>
        /// Returns the first role whose Id matches, or null if none does.
        /// </summary>
        public Role GetRoleById(int id)
        {
            foreach (Role role in this)
            {
                if (role.Id == id)
                    return role;
            }
            return null;
        }

        /// <summary>
        /// Only the first match is removed. The break stops the foreach, which cannot continue over
        /// a list that has just changed.
        /// </summary>
        public void Remove(int id)
        {
            foreach (Role role in this)
            {
                if (role.Id == id)
                {
                    Remove(role);
                    break;
                }
            }
        }

        /// <summary>
        /// Builds roles with the child factory, since items here are saved only through this list
        /// and not on their own.
        /// </summary>
        protected override object AddNewCore()
        {
            Role role = Role.NewRoleAsChild();
            Add(role);
            return role;
        }

        #endregion

        #region Authorization Rules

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

        /// <summary>
        /// Save calls this, so the add role alone lets a user save.
        /// </summary>
        public static bool CanEditObject()
        {
            if (CanAddObject())
                return true; // User who can add can also edit.
            else
                return RoleAccess.HasRoleAccess("Edit Security Roles");
        }
        #endregion

        #region Factory Methods

        private Roles()
        { 
            this.AllowNew = true;
            /* Constructor is private to enforce the use of factory methods. */ 
        }

        /// <summary>
        /// Checks the view role before fetching and throws SecurityException instead of returning a
        /// list.
        /// </summary>
        public static Roles GetRoles()
        {
            if (!CanGetObject())
                throw new SecurityException("User not authorized to view roles");
            return DataPortal.Fetch<Roles>(new Criteria());
        }

        #endregion

        #region Save Overrides

        /// <summary>
        /// One check covers both cases: no edit right, or a previously saved role (IsNew false)
        /// pending deletion without the delete right. Roles added and removed before any save need
        /// no delete right.
        /// </summary>
        public override Roles Save()
        {
            if (!CanEditObject() || (DeletedList.Exists(item => !item.IsNew) && !CanDeleteObject()))
                throw new SecurityException("User not authorized to save roles");

            return base.Save();
        }

        protected override void DataPortal_OnDataPortalInvokeComplete(DataPortalEventArgs e)
        {
            switch (ApplicationContext.ExecutionLocation)
            { 
                case ApplicationContext.ExecutionLocations.Server:
                    break;
            }
        }
        #endregion

        #region Data Access

        [Serializable()]
        private class Criteria
        {
            public Criteria()
            { /* Nothing to add here. */ }
        }

        /// <summary>
        /// Loads every role row into the list with list change events off, turning them back on at
        /// the end.
        /// </summary>
        private void DataPortal_Fetch(Criteria criteria)
        {
            this.RaiseListChangedEvents = false;

            using (SqlConnection cn = new SqlConnection(Database.SWConnection))
            {
                cn.Open();

                using (SqlCommand command = cn.CreateCommand())
                {
                    command.CommandType = CommandType.StoredProcedure;
                    command.CommandText = "spSchedule_Role_SelectAll";

                    // Load the role list.
                    using (SafeDataReader dataReader = new SafeDataReader(command.ExecuteReader()))
                    {
                        while (dataReader.Read())
                        {
                            this.Add(Role.GetRole(dataReader));
                        }
                    }
                }
            }

            this.RaiseListChangedEvents = true;
        }

        /// <summary>
        /// The TransactionScope attribute makes the deletes, inserts and updates below one unit of
        /// work.
        /// </summary>
        [Transactional(TransactionalTypes.TransactionScope)]
        protected override void DataPortal_Update()
        {
            this.RaiseListChangedEvents = false;
            using (SqlConnection cn = new SqlConnection(Database.SWConnection))
            {
                cn.Open();
                // This method is called by the base class, which handles
                // the transaction. Since all of the objects in this collection
                // are child objects they cannot be updated directly - only
                // through the aggregate root object.

                // Delete all deleted role objects, remove those in the deleted
                // from the delete list.
                foreach (Role role in this.DeletedList)
                    role.DeleteSelf(cn);
                // Cleared so a later Save does not try to delete these roles again.
                this.DeletedList.Clear();

                // New roles are inserted and existing ones updated.
                foreach (Role role in this)
                {
                    if (role.IsNew)
                        role.Insert(cn);
                    else
                        role.Update(cn);
                }
            }
            this.RaiseListChangedEvents = true;
        }
        #endregion
    }
}
