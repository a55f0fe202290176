/*
 * Supplies a process-wide cached list of resource position ids and descriptions. GetList fetches
 * once through the data portal and keeps the result in a static field until InvalidateCache clears
 * it. DefaultResourcePosition takes its value from that same cached list.
 */
using System;
using System.Text;
using Csla;
using System.Data.SqlClient;
using System.Data;
using Csla.Data;

namespace EltaRia.BusinessLayer
{
  /// <summary>
  /// This is a singleton read-only collection object that provides a list
  /// of resource positions
  /// </summary>
  [Serializable()]
  public class ResourcePositionList : NameValueListBase<int,string>
  {
    /// <summary>
    /// Shared by every caller in the process; null means the next GetList goes to the database.
    /// </summary>
    private static ResourcePositionList _list;

    public static int DefaultResourcePosition()
    {
      ResourcePositionList list = ResourcePositionList.GetList();
      if (list.Count > 0)
      {
        // The default is the key of the first row in the order the stored procedure returns them,
        // not the smallest id.
        return list.Items[0].Key;
      }
      else
      {
        // An empty list raises an exception here instead of returning a made-up id.
        throw new NullReferenceException("No resource position available; default resource position can not be returned");
      }
    }

    public static ResourcePositionList GetList()
    {
      // Fetched only when the cache is empty, so later changes in the database stay unseen until
      // InvalidateCache runs.
      if (_list == null)
        _list = DataPortal.Fetch<ResourcePositionList>(
          new NameValueListBase<int, string>.Criteria(typeof(ResourcePositionList)));

      return _list;
    }

    public static void InvalidateCache()
    {
      _list = null;
    }

    private ResourcePositionList()
    { }

    private void DataPortal_Fetch(NameValueListBase<int, string>.Criteria criteria)
    {
      this.RaiseListChangedEvents = false;
      using (SqlConnection cn = new SqlConnection(Database.SWConnection))
      {
        cn.Open();
        using (SqlCommand cm = cn.CreateCommand())
        {
          cm.CommandType = CommandType.StoredProcedure;
          cm.CommandText = "spSchedule_ResourcePosition_SelectAll";
          using (SafeDataReader dr = new SafeDataReader(cm.ExecuteReader()))
          {
            IsReadOnly = false;
            while (dr.Read())
            {
              // Each row becomes one pair of ResourcePositionID and ResourcePositionDescription.
              Add(new NameValuePair(
                dr.GetInt32("ResourcePositionID"),
                dr.GetString("ResourcePositionDescription")));
            }
            IsReadOnly = true;
          }
        }
      }
      this.RaiseListChangedEvents = true;
    }
  }
}
