/*
 * Looks up resource master rows whose resource code contains a given text and returns them as a
 * read-only list. The factory passes the text in a SearchCriteria through the data portal to
 * DataPortal_Fetch. That method runs a LIKE query against a view and wraps each row in a
 * ResourceMasterInfo.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using System.Data.Common;
using EltaRia.BusinessLayer.Attributes;
using Csla;
using Csla.Data;

namespace EltaRia.BusinessLayer.Reporting
{
    [Serializable()]
    public class ResourceMasterList : ReadOnlyListBase<ResourceMasterList, ResourceMasterInfo>
    {
        public static ResourceMasterList GetResourceMasterList(string resourceCode)
        {
            return DataPortal.Fetch<ResourceMasterList>(new SearchCriteria(resourceCode));
        }

        private ResourceMasterList()
        { /* Require use of factory method*/ }

        private void DataPortal_Fetch(SearchCriteria criteria)
        {

            using (SqlConnection cn = new SqlConnection(Database.SWConnection))
            {
                cn.Open();
                using (SqlCommand cm = cn.CreateCommand())
                {
                    cm.CommandType = CommandType.Text;
                    string strSql = "Select * from vResourceMaster";
                    strSql += " Where ResourceCode Like @ResourceCode";
                    cm.CommandText = strSql;
                    // Wrapping the value in % makes this a contains match: "AB" becomes "%AB%" and
                    // matches any code with AB anywhere, while a null code becomes "%%" and
                    // matches every non-null code. The value is passed as a parameter, not placed
                    // in the SQL text.
                    cm.Parameters.AddWithValue("@ResourceCode", "%" + criteria.ResourceCode + "%");
                    using (SafeDataReader dr = new SafeDataReader(cm.ExecuteReader()))
                    {
                        // The list is unlocked only while rows are added, then locked again before
                        // callers see it.
                        IsReadOnly = false;
                        while (dr.Read())
                        {
                            ResourceMasterInfo info = new ResourceMasterInfo(dr);
                            Add(info);
                        }
                        IsReadOnly = true;
                    }
                }
            }
        }

        [Serializable()]
        private class SearchCriteria
        {
            // Member Variables
            private string _resourceCode;

            [EltaRia.BusinessLayer.Attributes.SearchCriteria("Resource Code", ControlType.TextBox, false, null, OperatorValue.Like)]
            public string ResourceCode
            {
                get { return _resourceCode; }
            }

            public SearchCriteria(string resourceCode)
            { _resourceCode = resourceCode; }
        }
    }
}
