using System;
using Csla;
using Csla.Data;

namespace EltaRia.BusinessLayer
{
    /// <summary>
    /// DatabaseServerList object
    /// </summary>
    /// <remarks>
    /// Inherits read-only base functionality.
    /// </remarks>
    public class DatabaseServerList : NameValueListBase<string, string>
    {
        #region declarations
        /// <summary>
        /// One list is shared by every caller in the process until InvalidateCache clears it.
        /// </summary>
        private static DatabaseServerList _list;
        #endregion

        #region methods and functions
        /// <summary>
        /// Get the default database server name
        /// </summary>
        /// <returns></returns>
        public static string DefaultDatabaseServer()
        {
            var list = GetList();

            // The first server found is the default; finding none throws, not returning null.
            if (list.Count > 0)
                return list.Items[0].Key;
            else
                throw new NullReferenceException("No database servers available; default database server can not be returned");
        }
        #endregion

        #region factory methods
        /// <summary>
        /// Get the cached list of servers on the network
        /// </summary>
        public static DatabaseServerList GetList()
        {
            // The first call scans the network, which can be slow; later calls reuse the cached
            // list.
            if (_list == null)
                _list = DataPortal.Fetch<DatabaseServerList>(new Criteria(typeof(DatabaseServerList)));

            return _list;
        }


        /// <summary>
        /// Forces the list to be refreshed from the database
        /// </summary>
        public static void InvalidateCache()
        {
            _list = null;
        }

        /// <summary>
        /// Creates a new instance of the list.
        /// </summary>
        private DatabaseServerList()
        { /* nothing to do */ }
        #endregion

        #region "Data Access"

        /// <summary>
        /// Called by the server-side DataPortal to create a list of items.
        /// </summary>
        private void DataPortal_Fetch(NameValueListBase<string, string>.Criteria criteria)
        {
            // Change events stay off while filling, so no listener sees the list half built.
            this.RaiseListChangedEvents = false;
            var dsEnumerator = System.Data.Sql.SqlDataSourceEnumerator.Instance;
            var table = dsEnumerator.GetDataSources();

            // The list is read-only to callers and is opened only for the time it takes to fill
            // it.
            IsReadOnly = false;
            foreach (System.Data.DataRow row in table.Rows)
            {
                var server = row["ServerName"].ToString();
                // A named instance is joined to the server as "SERVER\INSTANCE"; the default
                // instance keeps the bare server name. The same string is both key and value.
                if ((row["InstanceName"] != null) && (row["InstanceName"].ToString().Length > 0))
                {
                    server += @"\" + row["InstanceName"].ToString();
                }
                Add(new NameValuePair(server, server));
            }
            IsReadOnly = true;
            this.RaiseListChangedEvents = true;
        }
        #endregion
    }
}
