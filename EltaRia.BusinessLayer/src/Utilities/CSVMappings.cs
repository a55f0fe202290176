/*
 * Keeps an editable list of CSV column mappings that can be loaded whole or for a single
 * destination table, then saved back in one transaction. Both factory methods go through the data
 * portal, which picks the DataPortal_Fetch overload matching the criteria type. Criteria loads
 * every mapping, and TableCriteria keeps only those for one table. Mappings are added through
 * AddNewCore or AddMapping and removed by Id, and Save then passes the list to DataPortal_Update.
 * Every Can method returns true, so no role is ever checked.
 */
using System;
using Csla;
using Csla.Data;
using Csla.Core;
using System.Data;
using System.Data.SqlClient;
using EltaRia.BusinessLayer.Security;

namespace EltaRia.BusinessLayer.Utilities
{
    /// <summary>
    /// CSVMappings (Editable root list).<br/>
    /// This is a collection of <see cref="CSVMapping"/> business objects.
    /// </summary>
    [Serializable()]
    public class CSVMappings : BusinessListBase<CSVMappings, CSVMapping>
    {
        # region Methods

        /// <summary>
        /// Remove a csv mapping from the list given its unique Id.
        /// </summary>
        public void Remove(int id)
        {
            foreach (CSVMapping csvmapping in this)
            {
                if (csvmapping.Id == id)
                {
                    // Only the first mapping with the Id is removed; the break keeps the foreach
                    // from running on over the changed list.
                    this.Remove(csvmapping);
                    break;
                }
            }
        }

        /// <summary>
        /// Get a csv mapping given a unique Id.
        /// </summary>
        public CSVMapping GetCSVMappingById(int id)
        {
            foreach (CSVMapping csvmapping in this)
            {
                if (csvmapping.Id == id)
                {
                    return csvmapping;
                }
            }
            // Returns null when no mapping has the Id.
            return null;
        }

        protected override object AddNewCore()
        {
            CSVMapping item = CSVMapping.NewCSVMapping();
            this.Add(item);
            return item;
        }

        /// <summary>
        /// Sets the destination table and system field on a new mapping before adding it, and
        /// returns it so the caller can fill in the rest.
        /// </summary>
        public CSVMapping AddMapping(string destinationTable, string systemField)
        {
            CSVMapping csvmapping = CSVMapping.NewCSVMapping();
            csvmapping.DestinationTable = destinationTable;
            csvmapping.SystemField = systemField;
            this.Add(csvmapping);
            return csvmapping;
        }

        public static bool CanAddObject()
        {
            return true;
        }

        public static bool CanGetObject()
        {
            return true;
        }

        public static bool CanDeleteObject()
        {
            return true;
        }

        public static bool CanEditObject()
        {
            return true;
        }

        # endregion
        
        # region Factory Methods
        
        public static CSVMappings GetCSVMappings()
        {
            return DataPortal.Fetch<CSVMappings>(new Criteria());
        }

        public static CSVMappings GetCSVMappings(string destinationTable)
        {
            // Passing a TableCriteria sends the fetch to the filtering DataPortal_Fetch overload
            // instead of the one that loads everything.
            return DataPortal.Fetch<CSVMappings>(new TableCriteria(destinationTable));
        }

        # endregion

        # region Constructors

        [Serializable()]
        private class Criteria
        {
            public Criteria()
            {
            }
        }

        [Serializable()]
        private class TableCriteria
        {
            /// <summary>
            /// Starts as empty, but the constructor overwrites it, with null too if null is passed,
            /// and then only mappings whose DestinationTable is null match.
            /// </summary>
            private string _destinationTable = string.Empty;
            public string DestinationTable
            {
                get { return _destinationTable; }
            }

            public TableCriteria(string destinationTable)
            {
                _destinationTable = destinationTable;
            }
        }

        private CSVMappings()
        {
            /* used by DataPortal */
            AllowNew = true;
        }

        public override CSVMappings Save()
        {
            // CanEditObject always returns true, so this check never throws; unlike the other
            // lists, no cache is cleared after the save.
            if (!CanEditObject())
            {
                throw new System.Security.SecurityException("User not authorized to save csv mappings");
            }
            return base.Save();
        }

        /// <summary>
        /// The empty body means nothing runs after a data portal call on this list.
        /// </summary>
        protected override void DataPortal_OnDataPortalInvokeComplete(DataPortalEventArgs e)
        {
        }

        #endregion

        # region Data Access

        private void DataPortal_Fetch(Criteria criteria)
        {
            // List change events stay off while rows are added and are turned back on afterwards.
            this.RaiseListChangedEvents = false;
            using (SqlConnection cn = new SqlConnection(Database.SWConnection))
            {
                cn.Open();
                using (SqlCommand cm = cn.CreateCommand())
                {
                    cm.CommandType = CommandType.StoredProcedure;
                    cm.CommandText = "spSchedule_CSVMapping_SelectAll";
                    using (SafeDataReader dr = new SafeDataReader(cm.ExecuteReader()))
                    {
                        while (dr.Read())
                        {
                            this.Add(CSVMapping.GetCSVMapping(dr));
                        }
                    }
                }
            }
            this.RaiseListChangedEvents = true;
        }

        private void DataPortal_Fetch(TableCriteria criteria)
        {
            this.RaiseListChangedEvents = false;
            using (SqlConnection cn = new SqlConnection(Database.SWConnection))
            {
                cn.Open();
                using (SqlCommand cm = cn.CreateCommand())
                {
                    cm.CommandType = CommandType.StoredProcedure;
                    // This calls the same procedure as the unfiltered fetch and gets every mapping
                    // back; the table filter is applied in memory below.
                    cm.CommandText = "spSchedule_CSVMapping_SelectAll";
                    using (SafeDataReader dr = new SafeDataReader(cm.ExecuteReader()))
                    {
                        while (dr.Read())
                        {
                            CSVMapping item = CSVMapping.GetCSVMapping(dr);
                            // The string comparison is ordinal and case-sensitive, so with
                            // criteria Jobs a mapping for jobs is skipped.
                            if (criteria.DestinationTable == item.DestinationTable)
                                this.Add(item);
                        }
                    }
                }
            }
            this.RaiseListChangedEvents = true;
        }

        /// <summary>
        /// The deletes, inserts and updates below commit or roll back together under one
        /// TransactionScope.
        /// </summary>
        [Transactional(TransactionalTypes.TransactionScope)]
        protected override void DataPortal_Update()
        {
            RaiseListChangedEvents = false;
            using (SqlConnection cn = new SqlConnection(Database.SWConnection))
            {
                cn.Open();

                foreach (CSVMapping item in DeletedList)
                    item.DeleteSelf(cn);
                // Cleared after the deletes so the same rows are not deleted again on the next
                // save.
                DeletedList.Clear();                

                foreach (CSVMapping item in this)
                {
                    // New mappings, from AddNewCore or AddMapping, are inserted, and fetched ones
                    // are updated.
                    if (item.IsNew)
                        item.Insert(cn);
                    else
                        item.Update(cn);
                }
            }
            RaiseListChangedEvents = true;
        }

        #endregion
    }
}
