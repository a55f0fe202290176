/*
 * Represents a client group as an editable CSLA child object whose rows live in the client table
 * and go through the client stored procedures, with the IsClientGroup flag set on each save.
 * Callers get instances through NewClientGroup, which assigns a temporary negative id, or
 * GetClientGroup, which loads one row from a reader. The caller then passes its connection to
 * Insert, Update or DeleteSelf. Insert and Update both route through DoInsertUpdate, which fills
 * the procedure's full parameter list, runs it and records the returned row version in the
 * timestamp field.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using System.ComponentModel;
using Csla;
using Csla.Data;
using Csla.Validation;

namespace EltaRia.BusinessLayer.Admin
{
  [Serializable()]
  public class ClientGroup : BusinessBase<ClientGroup>
  {
    #region Member fields

    // absolute parameters:
    private int _id = default(int);
    /// <summary>
    /// Shared counter for unsaved objects: each new instance takes the next lower value, so the
    /// first gets -1 and the second -2, and no two unsaved instances share an id before Insert
    /// replaces it.
    /// </summary>
    private static int _lastNewId;
    private string _code = string.Empty;
    private string _name = string.Empty;
    private string _shortName = string.Empty;
    // timestamp:
    private Byte[] _timestamp = new Byte[8];

    #endregion

    #region Accessor Methods

    /// <summary>
    /// Marks Id as the primary key and an identity column for data-binding tools.
    /// </summary>
    [DataObjectField(true, true)]
    public int Id
    {
      get
      {
        CanReadProperty(true);
        return _id;
      }
    }

    public string Code
    {
      get
      {
        CanReadProperty(true);
        return _code;
      }
      set
      {
        CanWriteProperty(true);
        // Null is stored as an empty string, so the field never holds null and the Equals call
        // below cannot fail; an empty Code then breaks the StringRequired rule.
        if (value == null) value = string.Empty;
        // Only a real change calls PropertyHasChanged, so assigning the current value leaves
        // IsDirty alone and Insert or Update will skip the object.
        if (!_code.Equals(value))
        {
          _code = value;
          PropertyHasChanged();
        }
      }
    }

    public string Name
    {
      get
      {
        CanReadProperty(true);
        return _name;
      }
      set
      {
        CanWriteProperty(true);
        if (value == null) value = string.Empty;
        if (!_name.Equals(value))
        {
          _name = value;
          // Setting Name also overwrites ShortName: a 12-character name gives its first 9
          // characters, while a name of 10 characters or fewer is copied whole, so a custom
          // ShortName must be set after Name.
          if (_name.Length > 10)
          {
            _shortName = _name.Substring(0, 9);
          }
          else
          {
            _shortName = _name;
          }
          PropertyHasChanged();
        }
      }
    }

    public string ShortName
    {
      get
      {
        CanReadProperty(true);
        return _shortName;
      }
      set
      {
        CanWriteProperty(true);
        if (value == null) value = string.Empty;
        if (!_shortName.Equals(value))
        {
          _shortName = value;
          PropertyHasChanged();
        }
      }
    }

    #endregion

    #region Base class overrides

    /// <summary>
    /// Returns the properties values for the PK
    /// </summary>   
    protected override object GetIdValue()
    {
      // CSLA uses this value to tell objects apart, which is why unsaved instances get distinct
      // negative ids.
      return _id;
    }

    #endregion

    #region Business Rules/Authorization Rules
    
    /// <summary>
    /// Should contain rules such as required field, min field length etc.
    /// </summary>
    protected override void AddBusinessRules()
    {
      // Both rules fail on an empty string, which is what the setters turn a null assignment into.
      ValidationRules.AddRule(
        new RuleHandler(CommonRules.StringRequired),
        "Code", "Code");

      ValidationRules.AddRule(
        new RuleHandler(CommonRules.StringRequired),
        "Name", "Name");
    }

    /// <summary>
    /// This is where authorization rules are defined. I.e. which users are allowed to Read, Modify etc. 
    /// properties
    /// </summary>        
    protected override void AddAuthorizationRules()
    {
    }
   #endregion

    #region Factory Methods

    internal static ClientGroup NewClientGroup()
    {
      return new ClientGroup();
    }
    internal static ClientGroup GetClientGroup(SafeDataReader dr)
    {
      return new ClientGroup(dr);
    }
    #endregion
    #region Constructors

    private ClientGroup()
    {
      // prevent direct creation
      _id = System.Threading.Interlocked.Decrement(ref _lastNewId);

      // As a child, the object is saved through the caller's Insert, Update or DeleteSelf calls
      // rather than through its own Save.
      MarkAsChild();
    }

    private ClientGroup(SafeDataReader dr)
    {
      MarkAsChild();
      // Column names differ from the properties: the id comes from ClientID and Code from
      // ClientIntegrationLink.
      _id = dr.GetInt32("ClientID");
      _code = dr.GetString("ClientIntegrationLink");
      _name = dr.GetString("Name");
      _shortName = dr.GetString("ShortName");
      // Copies the 8-byte row version into the preallocated array; Update later sends it back as
      // @LastChanged.
      dr.GetBytes("LastChanged", 0, _timestamp, 0, 8);
      // Clears the new and dirty flags, so a freshly loaded group is not written again until a
      // property changes.
      MarkOld();
    }

    #endregion    

    #region Data Access

    internal void Insert(SqlConnection cn)
    {
      // bail if nothing has changed
      if (!this.IsDirty) return;

      using (SqlCommand cm = cn.CreateCommand())
      {
        cm.CommandText = "spSchedule_Client_Insert";

        // The output parameter is added before DoInsertUpdate executes the command so its value
        // can be read afterwards.
        SqlParameter param = new SqlParameter("@NewId", SqlDbType.Int);
        param.Direction = ParameterDirection.Output;
        cm.Parameters.Add(param);

        DoInsertUpdate(cm);

        // The id returned by the procedure replaces the temporary negative id.
        _id = (int)cm.Parameters["@NewID"].Value;
      }
    }

    internal void Update(SqlConnection cn)
    {
      // bail if nothing has changed
      if (!this.IsDirty) return;

      using (SqlCommand cm = cn.CreateCommand())
      {
        cm.CommandText = "spSchedule_Client_Update";
        // The row is picked by id, and the row version held since the last load or save is passed
        // with it.
        cm.Parameters.AddWithValue("@ID", _id);
        cm.Parameters.AddWithValue("@LastChanged", _timestamp);
        DoInsertUpdate(cm);
      }
    }

    private void DoInsertUpdate(SqlCommand cm)
    {
      // Set here so Insert and Update share the same command setup.
      cm.CommandType = CommandType.StoredProcedure;
      cm.Parameters.AddWithValue("@ClientIntegrationLink", _code);
      // The remaining client fields are not used by client groups but the stored procedure requires them
      cm.Parameters.AddWithValue("@Name", _name);
      cm.Parameters.AddWithValue("@ShortName", _shortName);
      cm.Parameters.AddWithValue("@Address1", DBNull.Value);
      cm.Parameters.AddWithValue("@Address2", DBNull.Value);
      cm.Parameters.AddWithValue("@Address3", DBNull.Value);
      cm.Parameters.AddWithValue("@City", DBNull.Value);
      cm.Parameters.AddWithValue("@Province", DBNull.Value);
      cm.Parameters.AddWithValue("@Country", DBNull.Value);
      cm.Parameters.AddWithValue("@PostalCode", DBNull.Value);
      cm.Parameters.AddWithValue("@Phone1", DBNull.Value);
      cm.Parameters.AddWithValue("@Phone2", DBNull.Value);
      cm.Parameters.AddWithValue("@Phone3", DBNull.Value);
      cm.Parameters.AddWithValue("@Phone4", DBNull.Value);
      cm.Parameters.AddWithValue("@EngagementTypeID", DBNull.Value);
      cm.Parameters.AddWithValue("@Email", DBNull.Value);
      cm.Parameters.AddWithValue("@WebSite", DBNull.Value);
      cm.Parameters.AddWithValue("@ContactPreName1", DBNull.Value);
      cm.Parameters.AddWithValue("@ContactPreName2", DBNull.Value);
      cm.Parameters.AddWithValue("@ContactPreName3", DBNull.Value);
      cm.Parameters.AddWithValue("@ContactPreName4", DBNull.Value);
      cm.Parameters.AddWithValue("@ContactFirstName1", DBNull.Value);
      cm.Parameters.AddWithValue("@ContactFirstName2", DBNull.Value);
      cm.Parameters.AddWithValue("@ContactFirstName3", DBNull.Value);
      cm.Parameters.AddWithValue("@ContactFirstName4", DBNull.Value);
      cm.Parameters.AddWithValue("@ContactLastName1", DBNull.Value);
      cm.Parameters.AddWithValue("@ContactLastName2", DBNull.Value);
      cm.Parameters.AddWithValue("@ContactLastName3", DBNull.Value);
      cm.Parameters.AddWithValue("@ContactLastName4", DBNull.Value);
      cm.Parameters.AddWithValue("@ContactPostName1", DBNull.Value);
      cm.Parameters.AddWithValue("@ContactPostName2", DBNull.Value);
      cm.Parameters.AddWithValue("@ContactPostName3", DBNull.Value);
      cm.Parameters.AddWithValue("@ContactPostName4", DBNull.Value);
      cm.Parameters.AddWithValue("@ContactTitle1", DBNull.Value);
      cm.Parameters.AddWithValue("@ContactTitle2", DBNull.Value);
      cm.Parameters.AddWithValue("@ContactTitle3", DBNull.Value);
      cm.Parameters.AddWithValue("@ContactTitle4", DBNull.Value);
      cm.Parameters.AddWithValue("@PartnerID", DBNull.Value);
      cm.Parameters.AddWithValue("@ManagerID", DBNull.Value);
      cm.Parameters.AddWithValue("@OfficeID", DBNull.Value);
      cm.Parameters.AddWithValue("@DepartmentID", DBNull.Value);
      cm.Parameters.AddWithValue("@ClientGroupID", DBNull.Value);
      cm.Parameters.AddWithValue("@ClientGroupCode", DBNull.Value);
      cm.Parameters.AddWithValue("@AlternativeAddress1", DBNull.Value);
      cm.Parameters.AddWithValue("@AlternativeAddress2", DBNull.Value);
      cm.Parameters.AddWithValue("@AlternativeAddress3", DBNull.Value);
      cm.Parameters.AddWithValue("@AlternativeCity", DBNull.Value);
      cm.Parameters.AddWithValue("@AlternativeProvince", DBNull.Value);
      cm.Parameters.AddWithValue("@AlternativeCountry", DBNull.Value);
      cm.Parameters.AddWithValue("@AlternativePostalCode", DBNull.Value);
      cm.Parameters.AddWithValue("@YearEnd", DBNull.Value);
      // The address, contact and assignment parameters are sent as null, and IsClientGroup as true
      // marks the row as a group.
      cm.Parameters.AddWithValue("@IsClientGroup", true);

      SqlParameter param = new SqlParameter("@NewLastChanged", SqlDbType.Timestamp);
      param.Direction = ParameterDirection.Output;
      cm.Parameters.Add(param);

      cm.ExecuteNonQuery();

      // Keeps the new row version for the next Update; MarkOld then clears the new and dirty
      // flags, so both Insert and Update leave the object clean.
      _timestamp = (byte[])cm.Parameters["@NewLastChanged"].Value;
      MarkOld();
    }

    internal void DeleteSelf(SqlConnection cn)
    {
      // bail if nothing has changed
      if (!this.IsDirty) return;
      // bail if it's new
      if (this.IsNew) return;

      // Reached only for a dirty object that already has a row; afterwards the object is marked
      // new, as one with no row would be.
      DeleteClientGroup(cn, _id);
      // tell the business object it's new
      MarkNew();
    }

    /// <summary>
    /// Static so a row can be removed by id without loading an object; DeleteSelf calls it with its
    /// own id.
    /// </summary>
    internal static void DeleteClientGroup(SqlConnection cn, int id)
    {
      using (SqlCommand cm = cn.CreateCommand())
      {
        cm.CommandType = CommandType.StoredProcedure;
        cm.CommandText = "spSchedule_Client_Delete";
        cm.Parameters.AddWithValue("@ID", id);
        cm.ExecuteNonQuery();
      }
    }
    #endregion    
  }
}
