/*
 * Loads a read-only list of client rows from the vClientMaster view, filtered by a client code
 * pattern and by optional comma separated value lists. GetClientMasterList packs the four filters
 * into SearchCriteria and hands them to the data portal, which calls DataPortal_Fetch. That method
 * builds the SQL text, turns each list into bound parameters through AddInList, and adds one
 * ClientMasterInfo per row while the list is briefly writable.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.Globalization;
using System.Text;
using EltaRia.BusinessLayer.Attributes;
using Csla;
using Csla.Core;
using Csla.Data;

namespace EltaRia.BusinessLayer.Reporting {
  [Serializable()]
  public class ClientMasterList : ReadOnlyListBase<ClientMasterList, ClientMasterInfo> {
    #region Criteria

    /// <summary>
    /// Immutable holder for the filter strings; any of them may be null, and only ClientCode is
    /// applied on every query.
    /// </summary>
    [Serializable()]
    private class SearchCriteria {
      private string _clientCode;
      private string _clientName;
      private string _yearEnd;
      private string _clientGroup;

      [EltaRia.BusinessLayer.Attributes.SearchCriteria("Client Code", ControlType.TextBox, false, null, OperatorValue.Like)]
      public string ClientCode {
        get { return _clientCode; }
      }
      public string ClientName {
        get { return _clientName; }
      }
      public string YearEnd {
        get { return _yearEnd; }
      }
      public string ClientGroup {
        get { return _clientGroup; }
      }

      public SearchCriteria(string clientCode, string clientName, string yearEnd, string clientGroup) {
        _clientCode = clientCode;
        _clientName = clientName;
        _yearEnd = yearEnd;
        _clientGroup = clientGroup;
      }
    }

    #endregion

    #region Factory Methods

    /// <summary>
    /// Gets list of Clients by specified SearchCriteria
    /// </summary>
    public static ClientMasterList GetClientMasterList(string clientCode, string clientName, 
      string yearEnd, string clientGroup) {
      return DataPortal.Fetch<ClientMasterList>(new SearchCriteria(clientCode, clientName, yearEnd, clientGroup));
    }

    #endregion

    #region Constructors

    private ClientMasterList() { }

    #endregion

    #region DataAccess

    private void DataPortal_Fetch(SearchCriteria criteria) {
      using (SqlConnection cn = new SqlConnection(Database.SWConnection)) {
        cn.Open();

        using (SqlCommand cm = cn.CreateCommand()) {
          cm.CommandType = CommandType.Text;
          
          string sql = "Select * from vClientMaster";

          // build filter
          sql += " Where ClientCode Like @ClientCode";
          // The code is wrapped in % on both sides, so a null or empty code becomes '%%' and
          // matches every non-null ClientCode, while 'AB' matches any code containing AB.
          cm.Parameters.AddWithValue("@ClientCode", "%" + criteria.ClientCode + "%");
          // Each optional filter is skipped for a null or empty string.
          if (!string.IsNullOrEmpty(criteria.ClientName)) {
            // Each list value becomes its own parameter, so a ClientName of "'Smith', 'Jones'"
            // adds " And Name In (@ClientName0, @ClientName1)".
            sql += string.Format(" And Name In ({0})", AddInList(cm, "@ClientName", criteria.ClientName));
          }
          if (!string.IsNullOrEmpty(criteria.YearEnd)) {
            sql += string.Format(" And YearEnd In ({0})", AddInList(cm, "@YearEnd", criteria.YearEnd));
          }
          if (!string.IsNullOrEmpty(criteria.ClientGroup)) {
            sql += string.Format(" And ClientGroupID In ({0})", AddInList(cm, "@ClientGroup", criteria.ClientGroup));
          }

          cm.CommandText = sql;

          using (SafeDataReader dr = new SafeDataReader(cm.ExecuteReader())) {
            // The list is read-only outside loading, so it is unlocked only while rows are added
            // and locked again afterwards.
            IsReadOnly = false;
            while (dr.Read()) {
              ClientMasterInfo info = new ClientMasterInfo(dr);
              Add(info);
            }
            IsReadOnly = true;
          }
        }
      }
    }

    /// <summary>
    /// Reads a comma separated list of quoted strings or numbers,
    /// binds each value as a parameter and returns the parameter names.
    /// </summary>
    private static string AddInList(SqlCommand cm, string prefix, string list) {
      // Values are separated by commas, with optional whitespace around them. A quoted value may
      // start with N or n, and a doubled quote inside it stands for one quote. An unquoted value
      // must parse as a long, else as a decimal, in invariant culture. Trace for "'O''Hara', 12,
      // -3.5" with prefix @p: @p0 = "O'Hara", @p1 = 12L, @p2 = -3.5m, and the method returns "@p0,
      // @p1, @p2".
      List<string> names = new List<string>();
      int i = 0;
      while (true) {
        while (i < list.Length && char.IsWhiteSpace(list[i])) i++;
        if (i + 1 < list.Length && (list[i] == 'N' || list[i] == 'n') && list[i + 1] == '\'') i++;
        object value;
        if (i < list.Length && list[i] == '\'') {
          StringBuilder sb = new StringBuilder();
          i++;
          while (true) {
            if (i >= list.Length) throw new ArgumentException("Unterminated value in list.", prefix);
            if (list[i] == '\'') {
              if (i + 1 < list.Length && list[i + 1] == '\'') { sb.Append('\''); i += 2; }
              else { i++; break; }
            } else {
              sb.Append(list[i++]);
            }
          }
          value = sb.ToString();
        } else {
          // An empty token fails both parses and throws; this happens with a leading, doubled or
          // trailing comma, or with a whitespace-only list.
          int start = i;
          while (i < list.Length && list[i] != ',' && !char.IsWhiteSpace(list[i])) i++;
          string token = list.Substring(start, i - start);
          long whole;
          decimal number;
          if (long.TryParse(token, NumberStyles.AllowLeadingSign, CultureInfo.InvariantCulture, out whole)) value = whole;
          else if (decimal.TryParse(token, NumberStyles.AllowLeadingSign | NumberStyles.AllowDecimalPoint, CultureInfo.InvariantCulture, out number)) value = number;
          else throw new ArgumentException("Invalid value in list.", prefix);
        }
        // Names are numbered from 0 in the order the values appear, so they stay unique within one
        // prefix.
        string name = prefix + names.Count.ToString(CultureInfo.InvariantCulture);
        cm.Parameters.AddWithValue(name, value);
        names.Add(name);
        while (i < list.Length && char.IsWhiteSpace(list[i])) i++;
        if (i >= list.Length) break;
        // Anything other than a comma after a value is rejected, such as "1 2" or "'a' 'b'".
        if (list[i] != ',') throw new ArgumentException("Invalid value in list.", prefix);
        i++;
      }
      return string.Join(", ", names);
    }

    #endregion
  }
}
