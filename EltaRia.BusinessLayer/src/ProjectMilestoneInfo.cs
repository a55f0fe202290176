using System;
using System.Data;
using System.Data.SqlClient;

using Csla;
using Csla.Data;

namespace EltaRia.BusinessLayer
{
    /// <summary>
    /// Read-only wrapper that holds only a milestone id.
    /// </summary>
    [Serializable()]
    public class ProjectMilestoneInfo : ReadOnlyBase<ProjectMilestoneInfo>
    {
    #region Properties and Indexers

        private int _id;
        public int Id
        {
            get
            {
                CanReadProperty(true);
                return _id;
            }
        }
        #endregion

    #region General

        /// <summary>
        /// Returns a value indicating the primary key for this object.
        /// </summary>
        protected override object GetIdValue()
        {
            return _id;
        }

        /// <summary>
        /// Returns a string representing this object
        /// </summary>
        public override string ToString()
        {
            return _id.ToString(); //This will just return the ID of this item
        }
        #endregion

    #region Factory Methods

        public static ProjectMilestoneInfo GetProjectMilestone(int id)
        {
            // Nothing is read from the database; the fetch only copies the id from the criteria.
            return DataPortal.Fetch<ProjectMilestoneInfo>(new Criteria(id));
        }
        #endregion

    #region Constructors

        private ProjectMilestoneInfo()
        {
            //Force use of factory method
        }
        #endregion

    #region Database Access

        [Serializable()]
        private class Criteria
        {
            private int _id;

            public int Id
            {
                get { return _id; }
            }
        
            public Criteria(int id)
            {
                _id = id;
            }
        }

        /// <summary>
        /// Any id gives an object here, even one that no stored milestone has.
        /// </summary>
        private void DataPortal_Fetch(Criteria criteria)
        {
            _id = criteria.Id;
        }

        /// <summary>
        /// Returns 0 when no milestone row comes back for the status, because the command's id
        /// keeps its default.
        /// </summary>
        public static int GetEarliestMilestone(int statusId)
        {
            GetEarliestMilestoneCommand cmd = DataPortal.Execute<GetEarliestMilestoneCommand>(new GetEarliestMilestoneCommand(statusId));
            return cmd.EarliestMilestoneId;
        }

        public static int GetLatestMilestone(int statusId)
        {
            GetLatestMilestoneCommand cmd = DataPortal.Execute<GetLatestMilestoneCommand>(new GetLatestMilestoneCommand(statusId));
            return cmd.LatestMilestoneId;
        }

        /// <summary>
        /// Returns the earliest (fewest) milestones for a given status
        /// </summary>
        [Serializable()]
        private class GetEarliestMilestoneCommand : CommandBase
        {
            /// <summary>
            /// Both fields travel to the data portal and back; the id is read only after Execute
            /// returns.
            /// </summary>
            private int _statusId;
            private int _id;

            //returns our private member
            //provides read only access to it
            public int EarliestMilestoneId
            {
                get { return _id; }
            }

            //Used to create and excecute an instance of this class
            public GetEarliestMilestoneCommand(int statusId)
            {
                _statusId = statusId;
            }

            //does the server-side work
            protected override void   DataPortal_Execute()
            {
                using (SqlConnection cn = new SqlConnection(Database.SWConnection))
                {
                    cn.Open();

                    using (SqlCommand cm = cn.CreateCommand())
                    {
                        cm.CommandType = CommandType.StoredProcedure;
                        cm.CommandText = "spSchedule_JobMilestone_SelectEarliestByStatusID";
                        cm.Parameters.AddWithValue("@statusId", _statusId);

                        using (SafeDataReader dr = new SafeDataReader(cm.ExecuteReader()))
                        {
                            // Only the first row is used; an empty result leaves the id at 0.
                            if (dr.Read())
                                _id = dr.GetInt32("JobMilestoneId");
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Returns the latest milestone for a given status
        /// </summary>
        [Serializable()]
        private class GetLatestMilestoneCommand : CommandBase
        {
            /// <summary>
            /// Both fields travel to the data portal and back; the id is read only after Execute
            /// returns.
            /// </summary>
            private int _statusId;
            private int _id;

            //returns our private member
            //provides read only access to it
            public int LatestMilestoneId
            {
                get { return _id; }
            }

            //Used to create and excecute an instance of this class
            public GetLatestMilestoneCommand(int statusId)
            {
                _statusId = statusId;
            }

            //does the server-side work
            protected override void   DataPortal_Execute()
            {
                using (SqlConnection cn = new SqlConnection(Database.SWConnection))
                {
                    cn.Open();

                    using (SqlCommand cm = cn.CreateCommand())
                    {
                        cm.CommandType = CommandType.StoredProcedure;
                        cm.CommandText = "spSchedule_JobMilestone_SelectLatestByStatusID";
                        cm.Parameters.AddWithValue("@statusId", _statusId);

                        using (SafeDataReader dr = new SafeDataReader(cm.ExecuteReader()))
                        {
                            // Only the first row is used; an empty result leaves the id at 0.
                            if (dr.Read())
                                _id = dr.GetInt32("JobMilestoneId");
                        }
                    }
                }
            }
        }
        #endregion
    }
}
