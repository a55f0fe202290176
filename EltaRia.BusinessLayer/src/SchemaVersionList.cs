/*
 * Loads every row of the _SchemaVersion table into a list of SchemaVersionInfo items through the
 * data portal. The factory passes an empty Criteria object whose type only routes the call to
 * DataPortal_Fetch, and that method reads the rows with a plain SQL query on its own connection.
 */
using System;
using System.Data;
using System.Data.SqlClient;

using EltaRia.BusinessLayer.QueryHandler;
using EltaRia.BusinessLayer.Attributes;

using Csla;
using Csla.Data;

namespace EltaRia.BusinessLayer
{
    [Serializable()]
    public class SchemaVersionList : ReadOnlyListBase<SchemaVersionList, SchemaVersionInfo>
    {
    #region Factory Methods

        public static SchemaVersionList GetSchemaVersionList()
        {
            return DataPortal.Fetch<SchemaVersionList>(new Criteria());
        }

        #endregion

    #region Constructors

        private SchemaVersionList()
        {
            //Force use of factory method
        }

        #endregion

    #region Database Access

        /// <summary>
        /// Carries no values; only its type is used, to select the fetch method below.
        /// </summary>
        [Serializable()]
        private class Criteria
        {
            public Criteria()
            {
                
            }
        }
        
        private void DataPortal_Fetch(Criteria criteria)
        {
            using (SqlConnection cn = new SqlConnection(Database.SWConnection))
            {
                cn.Open();

                using (SqlCommand cm = cn.CreateCommand())
                {
                    cm.CommandType = CommandType.Text;

                    cm.CommandText = "Select * from _SchemaVersion";
                    using (SafeDataReader dr = new SafeDataReader(cm.ExecuteReader()))
                    {

                        // The list must be writable before Add can be called.
                        this.IsReadOnly = false;
                        // Each row becomes one item; an empty table gives an empty list.
                        while (dr.Read())
                        {
                            SchemaVersionInfo info = new SchemaVersionInfo(dr);
                            this.Add(info);
                        }
                        this.IsReadOnly = false; // so that we can update the next version property
                    }
                }
            }
        }
        #endregion

    }
}
