using System;
using System.ComponentModel;
using System.Data;
using System.Data.SqlClient;
using Csla;
using Csla.Data;

namespace EltaRia.BusinessLayer
{

    /// <summary>
    /// Leave (editable root)
    /// </summary>
    [Serializable()]
    public class Leave : BusinessBase<Leave>
    {
        #region Business Properties and Methods

        private int _id;
        private string _name = string.Empty;
        private int _typeId;

        /// <summary>
        /// Gets the leave's unique identification
        /// </summary>
        [DataObjectField(true, true)]
        public int Id
        {
            get
            {
                CanReadProperty(true);
                return _id;
            }
        }

        /// <summary>
        /// Leave's name
        /// </summary>
        public string Name
        {
            get
            {
                CanReadProperty(true);
                return _name;
            }
            set
            {
                CanWriteProperty(true);
                if (value == null) value = string.Empty;
                if (_name != value)
                {
                    _name = value;
                    PropertyHasChanged();
                }
            }
        }

        /// <summary>
        /// Leave's type id
        /// </summary>
        public int TypeId
        {
            get
            {
                CanReadProperty(true);
                return _typeId;
            }
            set
            {
                CanWriteProperty(true);
                if (_typeId != value)
                {
                    _typeId = value;
                    PropertyHasChanged();
                }
            }
        }


        /// <summary>
        /// Returns the leave Resources object collection (resources allocated to this leave)
        /// </summary>
        public LeaveResources Resources
        {
            get { return _resources; }
        }

        /// <summary>
        /// True if all business rules are valid and if the Resources collection object is valid
        /// </summary>
        public override bool IsValid
        {
            // A leave is valid only if its own rules pass and every assigned resource is valid
            // too.
            get { return base.IsValid && _resources.IsValid; }
        }


        /// <summary>
        /// True if this object has been changed (new, deleted or updated), or if the Resources collection or any member objects are dirty.
        /// </summary>
        public override bool IsDirty
        {
            // Counts as dirty when only the resources changed, so Save still runs and the child
            // collection is saved.
            get { return base.IsDirty || _resources.IsDirty; }
        }


        /// <summary>
        /// Returns the leave ID value
        /// </summary>
        protected override object GetIdValue()
        {
            return _id;
        }

        #endregion

        #region Validation Rules

        /// <summary>
        /// Adds the business rules to this object
        /// </summary>
        protected override void AddBusinessRules()
        {
        }

        #endregion

        #region Authorization Rules

        /// <summary>
        /// Adds the authorization rules
        /// </summary>
        protected override void AddAuthorizationRules()
        {
        }

        /// <summary>
        /// Checks if the current user has permissions to create a new leave object
        /// </summary>
        /// <returns>True if user can create a new leave object, false otherwise</returns>
        public static bool CanAddObject()
        {
            //any authenticated person can create a leave
            return true;
        }

        /// <summary>
        /// Checks if the current user has permissions to retrieve a leave object
        /// </summary>
        /// <returns>True if user can get object from database, false otherwise</returns>
        public static bool CanGetObject()
        {
            //any authenticated person can load a leave
            return true;
        }

        /// <summary>
        /// Checks if the current user has permissions to delete a leave object
        /// </summary>
        /// <returns>True if user can delete an existing leave, false otherwise</returns>
        public static bool CanDeleteObject()
        {
            //any authenticated person can delete this leave
            return true;
        }

        /// <summary>
        /// Checks if the current user has permissions to change a leave object
        /// </summary>
        /// <returns>True if user can change an existing leave, false otherwise</returns>
        public static bool CanEditObject()
        {
            //any authenticated person can edit these parameters
            return true;
        }

        #endregion

        #region Factory Methods

        /// <summary>
        /// Creates a new leave object
        /// </summary>
        /// <returns>A reference to the newly created object</returns>
        public static Leave NewLeave()
        {
            if (!CanAddObject())
                throw new System.Security.SecurityException("User not authorized to add leave");

            return DataPortal.Create<Leave>();
        }

        /// <summary>
        /// Deletes a leave object
        /// </summary>
        /// <param name="id">Leave id of the object to delete</param>
        public static void DeleteLeave(int id)
        {
            if (!CanDeleteObject())
                throw new System.Security.SecurityException("User not authorized to remove leave");

            DataPortal.Delete(new Criteria(id));
        }

        /// <summary>
        /// Gets an existing leave object
        /// </summary>
        /// <param name="id">The leave unique identification</param>
        /// <returns>A reference to the fetched object</returns>
        public static Leave GetLeave(int id)
        {
            if (!CanGetObject())
                throw new System.Security.SecurityException("User not authorized to view leave");

            return DataPortal.Fetch<Leave>(new Criteria(id));
        }


        /// <summary>
        /// Updates this object in the database
        /// </summary>
        /// <returns>A reference to the updated object</returns>
        public override Leave Save()
        {
            // The delete check comes first, so a deleted object is judged only by CanDeleteObject,
            // even when it is also new.
            if (IsDeleted && !CanDeleteObject())
                throw new System.Security.SecurityException("User not authorized to remove leave");
            else if (IsNew && !CanAddObject())
                throw new System.Security.SecurityException("User not authorized to add leave");
            else if (!CanEditObject())
                throw new System.Security.SecurityException("User not authorized to update leave");

            return base.Save();
        }

        #endregion

        #region Data Access

        //local copy of last changed timestamp
        private byte[] _timestamp = new byte[8];

        //the assignments object for this leave
        private LeaveResources _resources = LeaveResources.NewLeaveResources();

        private Leave()
        { /* require use of factory methods */ }

        /// <summary>
        /// RunLocal keeps creation on the client; nothing is read from the database and the leave
        /// starts with default values.
        /// </summary>
        [RunLocal]
        private void DataPortal_Create(Criteria criteria)
        {
            //  Currently, no values passed from the controller are used in this create method
        }

        private void DataPortal_Fetch(Criteria criteria)
        {
            using (var cn = new SqlConnection(Database.SWConnection))
            {
                cn.Open();
                using (var cm = cn.CreateCommand())
                {
                    cm.CommandType = CommandType.StoredProcedure;
                    cm.CommandText = "spSchedule_Leave_SelectByID";
                    cm.Parameters.AddWithValue("@ID", criteria.Id);

                    using (var dr = new SafeDataReader(cm.ExecuteReader()))
                    {
                        // The result of Read is not checked; with no matching row the following
                        // reads go against an empty result set.
                        dr.Read();
                        // Leave rows are read from job columns (JobId, JobDescription, JobTypeID);
                        // the names must match what the select procedure returns.
                        _id = dr.GetInt32("JobId");
                        _name = dr.GetString("JobDescription");
                        _typeId = dr.GetInt32("JobTypeID");
                        // Keeps the row version for the next update's concurrency check; exactly 8
                        // bytes are read.
                        dr.GetBytes("LastChanged", 0, _timestamp, 0, 8);

                        //  load the assignments by the second result set: describe assignments by job=leave id
                        dr.NextResult();
                        _resources = LeaveResources.GetLeaveResources(dr);
                    }
                }
            }
        }

        /// <summary>
        /// The leave insert and the resource updates share one transaction scope, so a failure in
        /// either rolls back both.
        /// </summary>
        [Transactional(TransactionalTypes.TransactionScope)]
        protected override void DataPortal_Insert()
        {
            using (var cn = new SqlConnection(Database.SWConnection))
            {
                cn.Open();
                using (var cm = cn.CreateCommand())
                {
                    cm.CommandType = CommandType.StoredProcedure;
                    cm.CommandText = "spSchedule_Leave_Insert";

                    //  add the Out parameters
                    SqlParameter param;
                    param = new SqlParameter("@NewId", SqlDbType.Int);
                    param.Direction = ParameterDirection.Output;
                    cm.Parameters.Add(param);

                    //  add all column parameters
                    DoInsertUpdate(cm);

                    //  update the new ID value
                    _id = (int)cm.Parameters["@NewId"].Value;
                    _timestamp = (byte[])cm.Parameters["@NewLastChanged"].Value;
                }

                //  update the assignments collection
                _resources.Update(cn, this);
            }
        }

        [Transactional(TransactionalTypes.TransactionScope)]
        protected override void DataPortal_Update()
        {
            using (var cn = new SqlConnection(Database.SWConnection))
            {
                cn.Open();

                //  only update this instance if it has changed
                //  (dependant objects will still be updated)
                if (IsDirty)
                {
                    using (var cm = cn.CreateCommand())
                    {
                        cm.CommandType = CommandType.StoredProcedure;
                        cm.CommandText = "spSchedule_Leave_Update";

                        //  add the special timestamp and ID parameters
                        cm.Parameters.AddWithValue("@ID", _id);
                        cm.Parameters.AddWithValue("@LastChanged", _timestamp);

                        //  add all other column parameters
                        DoInsertUpdate(cm);

                        //  update the new timestamp value
                        _timestamp = (byte[])cm.Parameters["@NewLastChanged"].Value;
                    }
                }

                //  update the assignments collection
                _resources.Update(cn, this);
            }
        }

        /// <summary>
        /// Shared by insert and update; it runs the command, so every output parameter must be
        /// added before this method is called.
        /// </summary>
        private void DoInsertUpdate(SqlCommand cm)
        {
            cm.Parameters.AddWithValue("@JobDescription", _name);
            cm.Parameters.AddWithValue("@JobTypeID", _typeId);

            //  add the Out parameters last, after all others have been added
            SqlParameter param;
            param = new SqlParameter("@NewLastChanged", SqlDbType.Timestamp);
            param.Direction = ParameterDirection.Output;
            cm.Parameters.Add(param);
            cm.ExecuteNonQuery();
        }

        [Transactional(TransactionalTypes.TransactionScope)]
        protected override void DataPortal_DeleteSelf()
        {
            // Deletes by the stored id and leaves the resource rows to the delete procedure;
            // nothing is removed from _resources here.
            DataPortal_Delete(new Criteria(_id));
        }

        [Transactional(TransactionalTypes.TransactionScope)]
        private void DataPortal_Delete(Criteria criteria)
        {
            using (var cn = new SqlConnection(Database.SWConnection))
            {
                cn.Open();
                using (var cm = cn.CreateCommand())
                {
                    cm.CommandType = CommandType.StoredProcedure;
                    cm.CommandText = "spSchedule_Leave_Delete";
                    cm.Parameters.AddWithValue("@id", criteria.Id);
                    cm.ExecuteNonQuery();
                }
            }
        }

        #endregion

        #region Exists

        /// <summary>
        /// Determines if a leave id value exists
        /// </summary>
        /// <param name="id">Unique id value to look for</param>
        public static bool Exists(string id)
        {
            ExistsCommand result;
            // Runs through the data portal, so the query executes wherever the portal is set up to
            // run data access.
            result = DataPortal.Execute<ExistsCommand>(new ExistsCommand(id));
            return result.Exists;
        }

        [Serializable]
        private class ExistsCommand : CommandBase
        {
            private string _id;
            private bool _exists;

            /// <summary>
            /// True if the leave exists
            /// </summary>
            public bool Exists
            {
                get { return _exists; }
            }

            public ExistsCommand(string id)
            {
                _id = id;
            }

            protected override void DataPortal_Execute()
            {
                using (var cn = new SqlConnection(Database.SWConnection))
                {
                    cn.Open();
                    using (var cm = cn.CreateCommand())
                    {
                        cm.CommandType = CommandType.StoredProcedure;
                        cm.CommandText = "existsLeave";
                        cm.Parameters.AddWithValue("@id", _id);
                        // The procedure must return a single int; a null or a different type makes
                        // this cast throw.
                        int count = (int)cm.ExecuteScalar();
                        _exists = (count > 0);
                    }
                }
            }
        }

        #endregion

        #region Criteria

        /// <summary>
        /// Used to identify a unique leave
        /// </summary>
        [Serializable]
        private class Criteria
        {
            private int _id;

            /// <summary>
            /// Returns the id value
            /// </summary>
            public int Id
            {
                get { return _id; }
            }

            /// <summary>
            /// Creates an instance of the Criteria object
            /// </summary>
            /// <param name="id">The leaves unique identification</param>
            public Criteria(int id)
            {
                _id = id;
            }
        }

        #endregion
    }
}
