using System;
using System.Data;
using System.Data.SqlClient;
using Csla;
using Csla.Data;

namespace EltaRia.BusinessLayer
{
  [Serializable()]
  public class YearEndList : NameValueListBase<int, string>
  {
    #region Business Methods

    /// <summary>
    /// Returns the ID of the first YearEnd in the list. 
    /// </summary>
    /// <remarks>
    /// This gives legacy behaviour for clients
    /// that assume the first list item to be a default year end if none exists.
    /// </remarks>
    /// <returns>The first YearEndID in the database.</returns>
    public static int DefaultYearEnd()
    {
      YearEndList list = YearEndList.GetList();
      if (list.Count > 0)
      {
        // The first row returned by the select-all procedure serves as the default.
        return list.Items[0].Key;
      }
      else
      {
        // Callers get an exception rather than a made-up id when the table is empty.
        throw new System.NullReferenceException("No year ends available; default year end can not be returned");
      }
    }

    #endregion

    #region Factory Methods

    /// <summary>
    /// Cached for the whole application domain after the first fetch; new or changed year ends
    /// appear only after InvalidateCache.
    /// </summary>
    private static YearEndList _list;

    /// <summary>
    /// Returns a read only list of year end ID/description pairs.
    /// </summary>
    public static YearEndList GetList()
    {
      // The check and assignment are not locked, so two first calls at once may each fetch the
      // list; the last result wins.
      if (_list == null)
      {
        _list = DataPortal.Fetch<YearEndList>(new Criteria(typeof(YearEndList)));
      }
      return _list;
    }

    /// <summary>
    /// Clears the in-memory YearEnd cache so it is reloaded on the next request.
    /// </summary>
    public static void InvalidateCache()
    {
      _list = null;
    }

    private YearEndList()
    { /* require use of factory methods */ }

    #endregion

    #region DataPortal methods

    private void DataPortal_Fetch(Criteria criteria)
    {
      // Change events are suppressed while rows are added and turned back on at the end.
      this.RaiseListChangedEvents = false;
      using (SqlConnection cn = new SqlConnection(Database.SWConnection))
      {
        cn.Open();
        using (SqlCommand cm = cn.CreateCommand())
        {
          cm.CommandType = CommandType.StoredProcedure;
          cm.CommandText = "spSchedule_YearEnd_SelectAll";

          using (SafeDataReader dr = new SafeDataReader(cm.ExecuteReader()))
          {
            // The list is opened for writing only while loading and made read-only again before
            // the reader closes.
            base.IsReadOnly = false;
            while (dr.Read())
            {
              base.Add(new NameValuePair(dr.GetInt32("YearEndID"), dr.GetString("YearEndDescription")));
            }

            base.IsReadOnly = true;
          }
        }
      }
      this.RaiseListChangedEvents = true;
    }

    #endregion
  }

}
