using System;
using System.Data;
using System.Data.SqlClient;
using Csla;
using Csla.Data;
using EltaRia.BusinessLayer.Admin;

namespace EltaRia.BusinessLayer.EmailTemplates {
  /// <summary>
  /// A NameValueList containing EmailTemplateGroups.
  /// </summary>
  [Serializable()]
  public class EmailTemplateGroupList : NameValueListBase<int, string> {
    #region Private member variables

    /// <summary>
    /// Process-wide cache shared by all callers until InvalidateCache sets it back to null.
    /// </summary>
    private static EmailTemplateGroupList _list;

    #endregion



    #region Public methods

    /// <summary>
    /// Gets the first email template group in the collection.
    /// </summary>
    /// <returns></returns>
    public static int DefaultEmailTemplateGroup() {
      // The default is the first group in the order the procedure returns them.
      EmailTemplateGroupList list = EmailTemplateGroupList.GetList();
      // An empty list throws rather than returning a made-up key.
      if (list.Count > 0)
        return list.Items[0].Key;
      else
        throw new System.NullReferenceException("No email template groups available; default email template group can not be returned");
    }

    /// <summary>
    /// Returns a collection containing all email template groups.
    /// </summary>
    public static EmailTemplateGroupList GetList() {
      // Lazily loaded on first use; two threads arriving together may both fetch, with the last
      // result kept.
      if (_list == null)
        _list = DataPortal.Fetch<EmailTemplateGroupList>(new Criteria(typeof(EmailTemplateGroupList)));
      return _list;
    }

    /// <summary>
    /// Invalidates the cache for the email template group list.
    /// </summary>
    public static void InvalidateCache() {
      _list = null;
    }

    #endregion



    #region Private constructor(s) and methods

    /// <summary>
    /// Private constructor to prevent direct creation, use factory methods.
    /// </summary>
    private EmailTemplateGroupList() { /* Prevent direct creation. */ }

    /// <summary>
    /// Loads a collection of EmailTemplateGroup objects.
    /// </summary>
    private void DataPortal_Fetch(NameValueListBase<int, string>.Criteria criteria) {

      RaiseListChangedEvents = false;

      using (SqlConnection cn = new SqlConnection(Database.SWConnection)) {
        cn.Open();
        using (SqlCommand cm = cn.CreateCommand()) {
          cm.CommandType = CommandType.StoredProcedure;
          cm.CommandText = "spSchedule_EmailTemplateGroup_SelectAll";
          using (SafeDataReader dr = new SafeDataReader(cm.ExecuteReader())) {
            IsReadOnly = false;
            while (dr.Read()) {
              Add(new NameValuePair(dr.GetInt32("EmailTemplateGroupID"),
                                    dr.GetString("EmailTemplateGroupDescription")));
            }
            IsReadOnly = true;
          }
        }
      }

      RaiseListChangedEvents = true;
    }

    #endregion
  }
}
