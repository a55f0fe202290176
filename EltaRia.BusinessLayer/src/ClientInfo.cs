using System;
using System.Data;
using System.Data.SqlClient;
using Csla;
using Csla.Data;

namespace EltaRia.BusinessLayer
{
    /// <summary>
    /// Provides a means of retrieving complete client details
    /// </summary>
    [Serializable()]
    public class ClientInfo : ReadOnlyBase<ClientInfo>
    {
        #region Business Methods

        //  id value
        private int _id;

        //  properties on the client edit page
        private string _code;
        private string _name;
        private string _shortName;
        private string _email;
        private string _phone;
        private string _contactName;
        private int _partnerId;
        private int _yearEnd;
        private int _clientGroupId;
        private string _clientGroupCode;
        private ClientProjectList _projects = ClientProjectList.NewClientProjectList();

        /// <summary>
        /// Returns the client's id
        /// </summary>
        public int Id { get { return _id; } }

        /// <summary>
        /// Returns the client's code (required, unique)
        /// </summary>
        public string Code { get { return _code; } }

        /// <summary>
        /// Returns the client's name (required)
        /// </summary>
        public string Name { get { return _name; } }

        /// <summary>
        /// Returns the client's shortname
        /// </summary>
        public string ShortName { get { return _shortName; } }

        /// <summary>
        /// Returns the client's email address
        /// </summary>
        public string Email { get { return _email; } }

        /// <summary>
        /// Returns the client's phone number
        /// </summary>
        public string Phone { get { return _phone; } }

        /// <summary>
        /// Returns the client's primary contact name
        /// </summary>
        public string ContactName { get { return _contactName; } }

        /// <summary>
        /// Returns the client's partner id
        /// </summary>
        public int PartnerId { get { return _partnerId; } }

        /// <summary>
        /// Returns the client's year end
        /// </summary>
        public int YearEnd { get { return _yearEnd; } }

        /// <summary>
        /// Returns the client's group id
        /// </summary>
        public int ClientGroupId { get { return _clientGroupId; } }

        /// <summary>
        /// Returns the client's group code
        /// </summary>
        public string ClientGroupCode { get { return _clientGroupCode; } }


        /// <summary>
        /// Returns the client projects child collection for this client
        /// </summary>
        public ClientProjectList Projects { get { return _projects; } }


        /// <summary>
        /// Overrides the method to return the client's id value
        /// </summary>
        protected override object GetIdValue()
        {
            return _id;
        }


        /// <summary>
        /// Overrides the ToString method to output the client's name instead of the class typename
        /// </summary>
        public override string ToString()
        {
            // Returns the name as loaded, so it can be null if the column was missing.
            return _name;
        }

        #endregion

        #region Data Access

        private ClientInfo()
        { /* empty ctor */ }

        /// <summary>
        /// Fills the scalar fields from the caller's reader row, then opens a second connection to
        /// load the projects.
        /// </summary>
        internal ClientInfo(SafeDataReader dr)
        {
            _id = dr.GetInt32("ClientID");
            _code = dr.GetString("ClientIntegrationLink");
            _name = dr.GetString("Name");
            _shortName = dr.GetString("ShortName");
            _email = dr.GetString("Email");
            _phone = dr.GetString("Phone1");
            // The contact name is first and last name joined by a space; with both empty this
            // gives " ".
            _contactName = string.Format("{0} {1}", dr.GetString("ContactFirstName1"), dr.GetString("ContactLastName1"));
            _partnerId = dr.GetInt32("PartnerID");
            _yearEnd = dr.GetInt32("YearEnd");
            _clientGroupId = dr.GetInt32("ClientGroupID");
            _clientGroupCode = dr.GetString("ClientGroupCode");

            // A new connection is opened for each ClientInfo built, so loading a list of n clients
            // runs n more queries.
            using (var cn = new SqlConnection(Database.SWConnection))
            {
                cn.Open();
                using (var cm = cn.CreateCommand())
                {
                    cm.CommandType = CommandType.StoredProcedure;
                    cm.CommandText = "spSchedule_Client_SelectByID";
                    cm.Parameters.AddWithValue("@ID", _id);

                    using (var dr2 = new SafeDataReader(cm.ExecuteReader()))
                    {
                        //  skip the first result set which is the client info object
                        dr2.Read();

                        //  load the second result set which is the client project list
                        dr2.NextResult();
                        _projects = ClientProjectList.GetClientProjectList(dr2);
                    }
                }
            }
        }

        #endregion
    }
}
