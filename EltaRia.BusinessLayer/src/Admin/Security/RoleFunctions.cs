/*
 * Holds the functions assigned to one role as a child list that is loaded and saved together with
 * its parent role. GetRoleFunctions fills it from a reader that the caller supplies. Saving
 * happens through Update, which receives the caller's open connection and the role, so this list
 * opens no connection of its own.
 */
using System;
using Csla;
using Csla.Data;
using Csla.Core;
using System.Data.SqlClient;

namespace EltaRia.BusinessLayer.Admin.Security
{
    [Serializable()]
    public class RoleFunctions : BusinessListBase<RoleFunctions, RoleFunction>
    {
        # region Methods

        /// <summary>
        /// Return the RoleFunction entry for the specified function
        /// </summary>
        /// <param name="functionId"></param>
        /// <returns></returns>
        public RoleFunction GetItem(int functionId)
        {
            foreach (RoleFunction item in this)
            {
                // Returns the first entry whose FunctionId matches, or null when the function is
                // not assigned.
                if (item.FunctionId.Equals(functionId))
                {
                    return item;
                }
            }
            return null;
        }

        /// <summary>
        /// Assign a function to the role
        /// </summary>
        public void Assign(int functionId)
        {
            // No check is made for an entry that already exists, so assigning the same function
            // twice adds two items.
            RoleFunction role = RoleFunction.NewRoleFunction(functionId);
            this.Add(role);
        }

        /// <summary>
        /// Remove (revoke) the function from the role
        /// </summary>
        public void Remove(int functionId)
        {
            foreach (RoleFunction role in this)
            {
                if (role.FunctionId.Equals(functionId))
                {
                    // The break stops the loop right after the list changes, so only the first
                    // match is revoked.
                    this.Remove(role);
                    break;
                }
            }
        }

        # endregion
        
        # region Factory Methods

        internal static RoleFunctions NewRoleFunctions()
        {
            return new RoleFunctions();
        }

        internal static RoleFunctions GetRoleFunctions(SafeDataReader dr)
        {
            return new RoleFunctions(dr);
        }
        
        # endregion

        # region Constructors

        private RoleFunctions()
        {
            /* Prevent direct creation */
            AllowNew = true;
            // As a child list it is saved only through its parent's Update call, not through Save
            // of its own.
            MarkAsChild();
        }

        private RoleFunctions(SafeDataReader dr)
        {
            /* Prevent direct creation */
            AllowNew = true;
            MarkAsChild();
            Fetch(dr);
        }

        #endregion

        # region Data Access

        private void Fetch(SafeDataReader dr)
        {
            this.RaiseListChangedEvents = false;
            // Reads every remaining row of the reader's current result set, so the caller must
            // have moved the reader to that set first.
            while (dr.Read())
            {
                this.Add(RoleFunction.GetRoleFunction(dr));
            }
            this.RaiseListChangedEvents = true;
        }
        
        internal void Update(SqlConnection cn, Role role)
        {
            RaiseListChangedEvents = false;
            foreach (RoleFunction rolefunction in DeletedList)
                rolefunction.DeleteSelf(cn);
            // Clearing after the deletes keeps those rows from being deleted again on the next
            // update.
            DeletedList.Clear();
            
            foreach (RoleFunction rolefunction in this)
            {
                // The role is passed on so that new and changed entries are tied to the parent
                // role.
                if (rolefunction.IsNew)
                    rolefunction.Insert(cn, role);
                else
                    rolefunction.Update(cn, role);
            }
            RaiseListChangedEvents = true;
        }
        #endregion
    }
}
