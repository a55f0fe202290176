/*
 * A read-only list of ResourceInfo items, each built from one row of a stored procedure result.
 * Each public factory method wraps its arguments in a private criteria object and hands it to
 * DataPortal.Fetch. The data portal then calls the DataPortal_Fetch overload whose parameter type
 * matches that criteria. Four of the fetch overloads run the same select-all procedure and keep
 * rows by a flag on ResourceInfo. The two date-based overloads call their own procedures with
 * parameters and keep only schedulable rows. A nested command object returns a scalar count
 * through DataPortal.Execute.
 */
using System;
using System.Data.SqlClient;
using System.Data;
using Csla;
using Csla.Data;

namespace EltaRia.BusinessLayer
{
    [Serializable]
    public class ResourceList : ReadOnlyListBase<ResourceList, ResourceInfo>
    {
        #region " Structures "
        #region " Criteria "

        /// <summary>
        /// Holds no data; its type alone routes the fetch to the overload that keeps every returned
        /// row.
        /// </summary>
        [Serializable]
        private class Criteria
        {
        }

        #endregion
        #region " PartnerCriteria "

        /// <summary>
        /// Holds no data; its type selects the overload that keeps only rows whose Partner flag is
        /// set.
        /// </summary>
        [Serializable]
        private class PartnerCriteria
        {
        }
        #endregion
        #region " InChargeCriteria "

        /// <summary>
        /// Holds no data; its type selects the overload that keeps only rows whose InCharge flag is
        /// set.
        /// </summary>
        [Serializable]
        private class InChargeCriteria
        {
        }
        #endregion
        #region " SchedulableCriteria "

        /// <summary>
        /// Holds no data; its type selects the overload that keeps only rows whose Schedulable flag
        /// is set.
        /// </summary>
        [Serializable]
        private class SchedulableCriteria
        {
        }
        #endregion
        #region " DateCriteria "
        
        [Serializable]
        private class DateCriteria
        {
            private int _resourceId;
            private DateTime _startDate;
            private DateTime _endDate;
            public int ResourceId { get { return _resourceId; } }
            public DateTime StartDate { get { return _startDate; } }
            public DateTime EndDate { get { return _endDate; } }

            public DateCriteria(int resourceId, DateTime startDate, DateTime endDate)
            {
                _resourceId = resourceId;
                _startDate = startDate;
                _endDate = endDate;
            }
        }

        #endregion
        #region " AvailableCriteria "
        
        [Serializable]
        private class AvailableCriteria
        {
            private DateTime _startDate;
            private DateTime _endDate;
            public DateTime StartDate { get { return _startDate; } }
            public DateTime EndDate { get { return _endDate; } }

            public AvailableCriteria(DateTime startDate, DateTime endDate)
            {
                _startDate = startDate;
                _endDate = endDate;
            }
        }

        #endregion
        #endregion //Structures

        #region " Factory "

        /// <summary>
        /// Returns one item for every row the select-all procedure yields, with no filtering.
        /// </summary>
        public static ResourceList GetResourceList()
        {
            return DataPortal.Fetch<ResourceList>(new Criteria());
        }

        /// <summary>
        /// The dates are not checked or reordered here, so a range with the start after the end
        /// reaches the procedure as given.
        /// </summary>
        public static ResourceList GetResourceUnscheduled(int resourceId, DateTime startDate, DateTime endDate)
        {
            return DataPortal.Fetch<ResourceList>(new DateCriteria(resourceId, startDate, endDate));
        }

        public static ResourceList GetResourceAvailableScheduled(DateTime startDate, DateTime endDate)
        {
            return DataPortal.Fetch<ResourceList>(new AvailableCriteria(startDate, endDate));
        }

        public static ResourceList GetSchedulableResourceList()
        {
            return DataPortal.Fetch<ResourceList>(new SchedulableCriteria());
        }

        public static ResourceList GetPartnerResourceList()
        {
            return DataPortal.Fetch<ResourceList>(new PartnerCriteria());
        }
        public static ResourceList GetInChargeResourceList()
        {
            return DataPortal.Fetch<ResourceList>(new InChargeCriteria());
        }

        #endregion

        #region " Constructor "
        /// <summary>
        /// Private constructor. Prevents unauthorized creation of this object.
        /// </summary>
        private ResourceList()
        { /* require use of factory method */ }
        #endregion

        #region " Data Access "

        /// <summary>
        /// Each fetch overload follows the same sequence: open a connection, run the procedure,
        /// unlock the list, add items while reading, then lock the list again.
        /// </summary>
        private void DataPortal_Fetch(Criteria criteria)
        {
            using (SqlConnection connection = new SqlConnection(Database.SWConnection))
            {
                connection.Open();

                using (SqlCommand command = connection.CreateCommand())
                {
                    command.CommandType = CommandType.StoredProcedure;
                    command.CommandText = "spSchedule_Resource_SelectAll";

                    using (SafeDataReader dr = new SafeDataReader(command.ExecuteReader()))
                    {
                        // The list must be writable while items are added, because
                        // ReadOnlyListBase refuses changes while IsReadOnly is true.
                        IsReadOnly = false;

                        while (dr.Read())
                        {
                            ResourceInfo info = new ResourceInfo(dr);

                           this.Add(info);
                        }

                        // Locks the list again, so callers cannot add or remove items after the
                        // fetch.
                        IsReadOnly = true;
                    }
                }
            }

        }
        /// <summary>
        /// This overload reads the full select-all result and filters it in memory, so every row
        /// still comes over the connection.
        /// </summary>
        private void DataPortal_Fetch(PartnerCriteria criteria)
        {
            using (SqlConnection connection = new SqlConnection(Database.SWConnection))
            {
                connection.Open();

                using (SqlCommand command = connection.CreateCommand())
                {
                    command.CommandType = CommandType.StoredProcedure;
                    command.CommandText = "spSchedule_Resource_SelectAll";

                    using (SafeDataReader dr = new SafeDataReader(command.ExecuteReader()))
                    {
                        IsReadOnly = false;

                        while (dr.Read())
                        {
                            ResourceInfo info = new ResourceInfo(dr);

                            // For example, if the procedure returns 10 rows and 3 have Partner
                            // true, the list ends with those 3, in the order they were read.
                            if (info.Partner)
                            {
                                this.Add(info);
                            }
                        }

                        IsReadOnly = true;
                    }
                }
            }

        }
        private void DataPortal_Fetch(InChargeCriteria criteria)
        {
            using (SqlConnection connection = new SqlConnection(Database.SWConnection))
            {
                connection.Open();

                using (SqlCommand command = connection.CreateCommand())
                {
                    command.CommandType = CommandType.StoredProcedure;
                    command.CommandText = "spSchedule_Resource_SelectAll";

                    using (SafeDataReader dr = new SafeDataReader(command.ExecuteReader()))
                    {
                        IsReadOnly = false;

                        while (dr.Read())
                        {
                            ResourceInfo info = new ResourceInfo(dr);

                            // Rows whose InCharge flag is false are read and turned into objects,
                            // then dropped.
                            if (info.InCharge)
                            {
                                this.Add(info);
                            }
                        }

                        IsReadOnly = true;
                    }
                }
            }

        }
        private void DataPortal_Fetch(SchedulableCriteria criteria)
        {
            using (SqlConnection connection = new SqlConnection(Database.SWConnection))
            {
                connection.Open();

                using (SqlCommand command = connection.CreateCommand())
                {
                    command.CommandType = CommandType.StoredProcedure;
                    command.CommandText = "spSchedule_Resource_SelectAll";

                    using (SafeDataReader dr = new SafeDataReader(command.ExecuteReader()))
                    {
                        IsReadOnly = false;

                        while (dr.Read())
                        {
                            ResourceInfo info = new ResourceInfo(dr);

                            // Only the Schedulable flag decides membership; the Partner and
                            // InCharge flags are ignored here.
                            if (info.Schedulable)
                            {
                                this.Add(info);
                            }
                        }

                        IsReadOnly = true;
                    }
                }
            }

        }

        /// <summary>
        /// Sends the resource id and range to the unscheduled procedure. Of the rows it returns,
        /// only those whose Schedulable flag is set are kept.
        /// </summary>
        private void DataPortal_Fetch(DateCriteria criteria)
        {
            using (SqlConnection connection = new SqlConnection(Database.SWConnection))
            {
                connection.Open();

                using (SqlCommand command = connection.CreateCommand())
                {
                    command.CommandType = CommandType.StoredProcedure;
                    command.CommandText = "spSchedule_Resource_SelectUnscheduled";
                    command.Parameters.AddWithValue("@ID", criteria.ResourceId);
                    command.Parameters.AddWithValue("@StartDate", criteria.StartDate);
                    command.Parameters.AddWithValue("@EndDate", criteria.EndDate);

                    using (SafeDataReader dr = new SafeDataReader(command.ExecuteReader()))
                    {
                        IsReadOnly = false;

                        while (dr.Read())
                        {
                            ResourceInfo info = new ResourceInfo(dr);

                            if (info.Schedulable)
                            {
                                this.Add(info);
                            }
                        }

                        IsReadOnly = true;
                    }
                }
            }

        }
        /// <summary>
        /// Sends only the date range to the available-scheduled procedure and then keeps the rows
        /// flagged schedulable, the same as the DateCriteria overload.
        /// </summary>
        private void DataPortal_Fetch(AvailableCriteria criteria)
        {
            using (SqlConnection connection = new SqlConnection(Database.SWConnection))
            {
                connection.Open();

                using (SqlCommand command = connection.CreateCommand())
                {
                    command.CommandType = CommandType.StoredProcedure;
                    command.CommandText = "spSchedule_Resource_SelectAvailableScheduled";
                    command.Parameters.AddWithValue("@StartDate", criteria.StartDate);
                    command.Parameters.AddWithValue("@EndDate", criteria.EndDate);

                    using (SafeDataReader dr = new SafeDataReader(command.ExecuteReader()))
                    {
                        IsReadOnly = false;

                        while (dr.Read())
                        {
                            ResourceInfo info = new ResourceInfo(dr);

                            if (info.Schedulable)
                            {
                                this.Add(info);
                            }
                        }

                        IsReadOnly = true;
                    }
                }
            }

        }
        #endregion
        #region " Counting Command Object "
        /// <summary>
        /// A CSLA command object. DataPortal.Execute runs DataPortal_Execute on it and then returns
        /// the instance, and Count carries the result back to the caller.
        /// </summary>
        [Serializable]
        private class CountCommand : CommandBase
        {
            private int _count;

            public int Count { get { return _count; } }

            public CountCommand() {}

            protected override void DataPortal_Execute()
            {
                using (SqlConnection connection = new SqlConnection(Database.SWConnection))
                {
                    connection.Open();

                    using (SqlCommand command = connection.CreateCommand())
                    {
                        command.CommandType = CommandType.StoredProcedure;
                        command.CommandText = "spSchedule_Resource_Count";

                        int count;
                        // ExecuteScalar returns the first column of the first row. The cast throws
                        // if the procedure returns no row (null) or a value that is not an int.
                        count = (int)command.ExecuteScalar();
                        _count = count;
                    }
                }
            }
        }

        /// <summary>
        /// Returns whatever number the count procedure produces; no ResourceInfo rows are loaded to
        /// compute it.
        /// </summary>
        public static int CountSchedulable()
        {
            CountCommand cmd = DataPortal.Execute<CountCommand>(
                new CountCommand());
            return cmd.Count;
        }
        #endregion
    }
}
