/*
 * Represents a user as an IIdentity, filled by a single data-portal fetch that checks credentials
 * through a stored procedure. The two GetIdentity factories build a Criteria that marks the login
 * as either Windows (username only) or password-based, and DataPortal_Fetch picks the procedure
 * from that flag. A returned first row marks the user as authenticated, and a second result set
 * supplies the role names that IsInRole checks. UnauthenticatedIdentity returns an empty identity
 * without touching the database.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using System.Collections.Generic;

using Csla;
using Csla.Data;

namespace EltaRia.BusinessLayer.Security
{
    [Serializable()]
    public class EltaRiaIdentity : Csla.ReadOnlyBase<EltaRiaIdentity>, System.Security.Principal.IIdentity
    {
        #region Criteria
        /// <summary>
        /// The Windows constructor leaves Password null, and that path never reads it. The
        /// two-argument constructor always sets IsWindowsLogin to false.
        /// </summary>
        [Serializable()]
        private class Criteria
        {
            private string _username;
            private string _password;
            private bool _isWindowsLogin;

            public string Username
            {
                get { return _username; }
            }

            public string Password
            {
                get { return _password; }
            }

            public bool IsWindowsLogin
            {
                get { return _isWindowsLogin; }
            }

            public Criteria(string username, string password)
            {
                this._username = username;
                this._password = password;
                this._isWindowsLogin = false;
            }

            public Criteria(string username)
            {
                this._username = username;
                this._isWindowsLogin = true;
            }
        }
        #endregion

        #region Fields

        private string _name = string.Empty;
        /// <summary>
        /// Role names from the login's second result set. The list stays empty unless the user
        /// authenticated.
        /// </summary>
        private List<string> _roles = new List<string>();
        private bool _isAuthenticated;

        #endregion

        #region Public Properties

        public string AuthenticationType
        {
            get
            {
                return "EltaRiaCustom";
            }
        }

        public bool IsAuthenticated
        {
            get
            {
                return _isAuthenticated;
            }
        }

        public string Name
        {
            get
            {
                return _name;
            }
        }

        #endregion

        #region Protected Methods
        /// <summary>
        /// The user name is the identity key, so two identities with the same name count as the
        /// same object.
        /// </summary>
        protected override object GetIdValue()
        {
            return _name;
        }

        #endregion

        #region Public Methods
        /// <summary>
        /// Sees if identity is in a particular role.
        /// </summary>
        /// <param name="role">Name of the role</param>
        internal bool IsInRole(string role)
        {
            // Uses the list's default string comparison, so the match is exact and case-sensitive.
            // An identity with no roles returns false for any role.
            return _roles.Contains(role);
        }

        #endregion

        #region Unauthenticated Identity

        /// <summary>
        /// Returns an identity with no name, no roles and IsAuthenticated false.
        /// </summary>
        internal static EltaRiaIdentity UnauthenticatedIdentity()
        {
            return new EltaRiaIdentity();
        }

        #endregion

        #region Factory Methods
        internal static EltaRiaIdentity GetIdentity(string username, string password)
        {
            return DataPortal.Fetch<EltaRiaIdentity>(new Criteria(username, password));
        }

        internal static EltaRiaIdentity GetIdentity(string username)
        {
            return DataPortal.Fetch<EltaRiaIdentity>(new Criteria(username));
        }

        private EltaRiaIdentity()
        {
        }
        #endregion

        #region Data Access

        private void DataPortal_Fetch(Criteria criteria)
        {
            using (SqlConnection cn = new SqlConnection(Database.SWConnection))
            {
                cn.Open();
                using (SqlCommand cm = cn.CreateCommand())
                {
                    if (criteria.IsWindowsLogin)
                    {
                        cm.CommandText = "spSchedule_Windows_Login";
                        cm.Parameters.AddWithValue("@user", criteria.Username);
                    }
                    else
                    {
                        // The password goes through EltaRiaPassword.Encrypt with a fixed key, so
                        // the procedure receives the transformed value as @pw and never the plain
                        // text.
                        string pw = EltaRiaPassword.Encrypt(criteria.Password, "PASSWORD_KEY_PLACEHOLDER");
                        cm.CommandText = "spSchedule_User_Login";
                        cm.Parameters.AddWithValue("@user", criteria.Username);
                        cm.Parameters.AddWithValue("@pw", pw);
                    }
                    
                    cm.CommandType = CommandType.StoredProcedure;
                    using (SqlDataReader dr = cm.ExecuteReader())
                    {
                        // Any row in the first result set counts as a successful login. Its
                        // columns are not read.
                        if (dr.Read())
                        {
                            _name = criteria.Username;
                            _isAuthenticated = true;
                            // Roles come from the first column of each row in the next result set.
                            // If the procedure returns only one set, the user is authenticated
                            // with no roles.
                            if (dr.NextResult())
                            {
                                while (dr.Read())
                                {
                                    _roles.Add(dr.GetString(0));
                                }
                            }
                        }
                        else
                        {
                            _name = string.Empty;
                            _isAuthenticated = false;
                            _roles.Clear();
                        }
                    }
                }
            }
        }
        #endregion
    }
}
