/*
 * Loads a read-only list of e-mail template records through the CSLA data portal. The two static
 * factories pass different criteria objects, and the portal sends each one to the DataPortal_Fetch
 * overload whose parameter type matches it. The empty Criteria loads every template. GroupCriteria
 * reads the same full result set but keeps only the rows whose GroupId matches. Each row becomes
 * an EmailTemplateInfo built from the reader.
 */
using System;
using System.Data;
using System.Data.SqlClient;

using Csla;
using Csla.Data;

namespace EltaRia.BusinessLayer.EmailTemplates
{
    [Serializable()]
    public class EmailTemplateList : ReadOnlyListBase<EmailTemplateList, EmailTemplateInfo>
    {
        /// <summary>
        /// An empty marker type whose only job is to select the unfiltered fetch overload.
        /// </summary>
        [Serializable()]
        private class Criteria
        {
        }

        /// <summary>
        /// Carries the group id to the filtering fetch. The value is set once, in the constructor.
        /// </summary>
        [Serializable()]
        private class GroupCriteria
        {
            private int _groupId;

            public int GroupId
            {
                get { return _groupId; }
            }

            public GroupCriteria(int groupId)
            {
                this._groupId = groupId;
            }
        }

        public static EmailTemplateList GetEmailTemplateList()
        {
            return DataPortal.Fetch<EmailTemplateList>(new Criteria());
        }

        public static EmailTemplateList GetEmailTemplateList(int groupId)
        {
            return DataPortal.Fetch<EmailTemplateList>(new GroupCriteria(groupId));
        }

        private EmailTemplateList()
        {
        }

        private void DataPortal_Fetch(Criteria criteria)
        {
            // List-changed notifications are turned off while rows are added, so bound listeners
            // get no event per row. They are turned back on at the end.
            this.RaiseListChangedEvents = false;
            using (SqlConnection cn = new SqlConnection(Database.SWConnection))
            {
                cn.Open();
                using (SqlCommand cm = cn.CreateCommand())
                {
                    cm.CommandType = CommandType.StoredProcedure;
                    cm.CommandText = "spSchedule_EmailTemplate_SelectAll";

                    using (SafeDataReader dr = new SafeDataReader(cm.ExecuteReader()))
                    {
                        // Add is refused while IsReadOnly is true, so the list is opened only for
                        // the load and locked again once all rows are in.
                        IsReadOnly = false;
                        while (dr.Read())
                        {
                            EmailTemplateInfo emailTemplateInfo = new EmailTemplateInfo(dr);
                            this.Add(emailTemplateInfo);
                        } // while (dr.Read)
                        IsReadOnly = true;

                    } // using (dr)
                } // using (cm)
            } // using (cn)
            this.RaiseListChangedEvents = true;
        }

        private void DataPortal_Fetch(GroupCriteria criteria)
        {
            this.RaiseListChangedEvents = false;
            using (SqlConnection cn = new SqlConnection(Database.SWConnection))
            {
                cn.Open();
                using (SqlCommand cm = cn.CreateCommand())
                {
                    cm.CommandType = CommandType.StoredProcedure;
                    cm.CommandText = "spSchedule_EmailTemplate_SelectAll";

                    using (SafeDataReader dr = new SafeDataReader(cm.ExecuteReader()))
                    {
                        IsReadOnly = false;
                        while (dr.Read())
                        {
                            EmailTemplateInfo emailTemplateInfo = new EmailTemplateInfo(dr);
                            // Filtering happens here rather than in the stored procedure, so every
                            // template is read. For example, with groupId 3, a row whose GroupId
                            // is 5 is read and then dropped.
                            if (emailTemplateInfo.GroupId  == criteria.GroupId)
                            {
                                this.Add(emailTemplateInfo);
                            }
                        } // while (dr.Read)
                        IsReadOnly = true;

                    } // using (dr)
                } // using (cm)
            } // using (cn)
            this.RaiseListChangedEvents = true;
        }
    }
}
