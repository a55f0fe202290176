/*
 * Provides a read-only list of client import records, filled once by the data portal from a stored
 * procedure. GetClientImportList is the only way to obtain one, and callers cannot add or remove
 * items afterwards.
 */
using System;
using Csla;
using Csla.Data;

using System.Data.SqlClient;

namespace EltaRia.BusinessLayer
{
    [Serializable]
    public class ClientImportList : ReadOnlyListBase<ClientImportList, ClientImportInfo>
    {
        #region Factory Methods

        public static ClientImportList GetClientImportList()
        {
            return DataPortal.Fetch<ClientImportList>(new Criteria());
        }


        private ClientImportList()
        { /* require use of factory methods */ }

        #endregion

        #region Data Access

        /// <summary>
        /// Holds no data; it only selects the DataPortal_Fetch below.
        /// </summary>
        [Serializable()]
        private class Criteria
        {
            public Criteria()
            { /* Nothing to add here. */ }
        }

        private void DataPortal_Fetch(Criteria criteria)
        {
            using (SqlConnection cn = new SqlConnection(Database.SWConnection))
            {
                cn.Open();

                using (SqlCommand command = cn.CreateCommand())
                {
                    command.CommandType = System.Data.CommandType.StoredProcedure;
                    command.CommandText = "spSchedule_ClientImport_SelectAll";

                    // Load the client import list.
                    using (SafeDataReader dataReader = new SafeDataReader(command.ExecuteReader()))
                    {
                        // The list must be writable while rows are added. It is locked again once
                        // the reader is exhausted, so callers receive it read-only.
                        this.IsReadOnly = false;
                        while (dataReader.Read())
                        {
                            // Each row becomes one ClientImportInfo built from the reader's
                            // current row.
                            ClientImportInfo newObject = new ClientImportInfo(dataReader);
                            this.Add(newObject);                      
                        }
                        this.IsReadOnly = true;
                    }
                }
            }
        }
        #endregion
    }
}
