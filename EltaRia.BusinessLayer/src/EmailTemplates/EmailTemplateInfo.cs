/*
 * Read-only email template filled from one row of a data reader, holding a description, sender,
 * subject, body, format, group id and an 8-byte LastChanged value. The internal constructor is the
 * only way to set the fields, and the getters expose them unchanged. The private parameterless
 * constructor serves CSLA's base-class requirements. Column names in the constructor must match
 * what the select procedure returns.
 */
using System.Text;
using System.Data;
using System.Data.SqlClient;
using System.Security.Principal;
using System.ComponentModel;
using Csla;
using Csla.Core;
using Csla.Data;
using Csla.Validation;
using EltaRia.BusinessLayer.Security;

namespace EltaRia.BusinessLayer.EmailTemplates
{
    /// <summary>
    /// Read-only object.
    /// </summary>
    public class EmailTemplateInfo : ReadOnlyBase<EmailTemplateInfo>
    {
        int _id = 0;
        string _description = string.Empty;
        string _from = string.Empty;
        string _subject = string.Empty;
        string _body = string.Empty;
        string _format = string.Empty;
        int _groupId = 0;
        byte[] _timestamp = new byte[8];

        #region INHERITED
        [System.ComponentModel.DataObjectField(true, true)]
        public int Id { get { return _id; } }

        /// <summary>
        /// Gives CSLA the template's id as its identity.
        /// </summary>
        protected override object GetIdValue()
        {
            return _id;
        }
        #endregion
        public string Description { get { return _description; } }
        public string From { get { return _from; } }
        public string Subject { get { return _subject; } }
        public string Body { get { return _body; } }
        public string Format { get { return _format; } }
        public int GroupId { get { return _groupId; } }

        private EmailTemplateInfo() { }

        /// <summary>
        /// Reads the caller's current row; the caller advances the reader.
        /// </summary>
        internal EmailTemplateInfo(SafeDataReader dr)
        {
            _id = dr.GetInt32("EmailTemplateID");
            _description = dr.GetString("EmailTemplateDescription");
            _from = dr.GetString("EmailTemplateFrom");
            _subject = dr.GetString("EmailTemplateSubject");
            _body = dr.GetString("EmailTemplateBody");
            _format = dr.GetString("EmailTemplateFormat");
            _groupId = dr.GetInt32("EmailTemplateGroupId");
            // Copies 8 bytes from offset 0 into the preallocated buffer.
            dr.GetBytes("LastChanged", 0, _timestamp, 0, 8);

            using (SqlConnection cn = new SqlConnection(Database.SWConnection))
            {
                cn.Open();
                using (SqlCommand cm = cn.CreateCommand())
                {

                    cm.CommandType = CommandType.StoredProcedure;
                    cm.CommandText = "spSchedule_EmailTemplate_SelectByID";
                    cm.Parameters.AddWithValue("@ID", _id);
                    using (SafeDataReader dr2 = new SafeDataReader(cm.ExecuteReader()))
                    {
                        dr2.Read();
                    }
                }
            }
        }
    }
}
