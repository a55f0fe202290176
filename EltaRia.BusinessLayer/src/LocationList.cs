/*
 * Supplies location id and description pairs. They are loaded once from the database and kept in a
 * static cache that all callers share until InvalidateCache clears it. GetList fetches the data on
 * first use, and DefaultLocation reads the first pair from that cached list.
 */
using System;
using System.Data;
using System.Data.SqlClient;

using Csla;
using Csla.Data;

namespace EltaRia.BusinessLayer
{
    [Serializable()]
    public class LocationList : NameValueListBase<int, string>
    {
        private static LocationList _list;

        /// <summary>
        /// Returns the key of the first row in load order. For example, if the first row read has
        /// LocationID 7, the method returns 7. An empty list throws NullReferenceException instead
        /// of returning a value.
        /// </summary>
        public static int DefaultLocation()
        {
            LocationList list = GetList();
            if(list.Count > 0)
                return list.Items[0].Key;
            else
                throw new NullReferenceException("No locations available; default location can not be returned");
        }

        public static LocationList GetList()
        {
            if (_list == null)
                _list = DataPortal.Fetch<LocationList>(new NameValueListBase<int, string>.Criteria(typeof(LocationList)));
            return _list;
        }

        /// <summary>
        /// The next GetList call fetches fresh data. Instances already handed out keep their old
        /// contents.
        /// </summary>
        public static void InvalidateCache()
        {
            _list = null;
        }

        private LocationList()
        {
        }

        private void DataPortal_Fetch(NameValueListBase<int, string>.Criteria criteria)
        {
            this.RaiseListChangedEvents = false;
            using (SqlConnection cn = new SqlConnection(Database.SWConnection))
            {
                cn.Open();
                using (SqlCommand cm = cn.CreateCommand())
                {
                    cm.CommandType = CommandType.StoredProcedure;
                    cm.CommandText = "spSchedule_Location_SelectAll";

                    using (SafeDataReader dr = new SafeDataReader(cm.ExecuteReader()))
                    {
                        IsReadOnly = false;
                        while (dr.Read())
                        {
                            // LocationID becomes the key and LocationDescription the value of each
                            // pair.
                            this.Add(new NameValuePair(dr.GetInt32("LocationID"), dr.GetString("LocationDescription")));
                        } // while (dr.Read)
                        IsReadOnly = true;

                    } // using (dr)
                } // using (cm)
            } // using (cn)
            this.RaiseListChangedEvents = true;
        }
    }
}
