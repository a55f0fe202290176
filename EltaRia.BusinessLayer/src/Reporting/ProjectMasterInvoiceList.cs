/*
 * Loads a read-only reporting list of project invoice rows from the vProjectInvoiceMaster view,
 * filtered by project name, client and date ranges. GetProjectMasterInvoiceList packs the six
 * filter strings into a SearchCriteria and sends it through the data portal to DataPortal_Fetch.
 * There QueryHandler turns the criteria into SQL text, and each result row becomes one
 * ProjectMasterInvoiceInfo.
 */
using System;
using System.Data.SqlClient;
using System.Data;
using Csla;
using Csla.Data;
using EltaRia.BusinessLayer.Attributes;
using EltaRia.BusinessLayer.QueryHandler;

namespace EltaRia.BusinessLayer.Reporting
{
  [Serializable()]
  public class ProjectMasterInvoiceList : ReadOnlyListBase<ProjectMasterInvoiceList, ProjectMasterInvoiceInfo>
  {
    #region Criteria

    /// <summary>
    /// Filter holder whose values are set only by its constructor; the SearchCriteria attributes on
    /// its properties give each filter a caption, a control type and an operator, Like for the name
    /// and Between for the dates.
    /// </summary>
    [Serializable()]
    private class SearchCriteria
    {
      private string _projectName;
      private string _preferredStart;
      private string _actualStart;
      private string _preferredEnd;
      private string _actualEnd;
      private string _clientId;

      [EltaRia.BusinessLayer.Attributes.SearchCriteria("Project Name", ControlType.TextBox, false, null, OperatorValue.Like)]
      public string ProjectName
      {
        get { return _projectName; }
      }

      /// <summary>
      /// Unlike the other filters, ClientId carries no SearchCriteria attribute.
      /// </summary>
      public string ClientId
      {
        get { return _clientId; }
      }

      /// <summary>
      /// Dates travel as strings here, not as DateTime values, so no parsing or range check happens
      /// in this class.
      /// </summary>
      [EltaRia.BusinessLayer.Attributes.SearchCriteria("Preferred Start Date", ControlType.DatePicker, false, null, OperatorValue.Between)]
      public string PreferredStart
      {
        get { return _preferredStart; }
      }

      [EltaRia.BusinessLayer.Attributes.SearchCriteria("Preferred End Date", ControlType.DatePicker, false, null, OperatorValue.Between)]
      public string PreferredEnd
      {
        get { return _preferredEnd; }
      }

      [EltaRia.BusinessLayer.Attributes.SearchCriteria("Actual Start Date", ControlType.DatePicker, false, null, OperatorValue.Between)]
      public string ActualStartDate
      {
        get { return _actualStart; }
      }

      [EltaRia.BusinessLayer.Attributes.SearchCriteria("Actual End Date", ControlType.DatePicker, false, null, OperatorValue.Between)]
      public string ActualEndDate
      {
        get { return _actualEnd; }
      }

      /// <summary>
      /// Parameter order is name, client, preferred start, preferred end, actual start, actual end,
      /// which differs from the order the properties are declared in; the factory passes its
      /// arguments in this same order.
      /// </summary>
      public SearchCriteria(
        string projectName,
        string clientId,
        string preferredStart,
        string preferredEnd,
        string actualStart,
        string actualEnd)
      {
        _projectName = projectName;
        _clientId = clientId;
        _preferredStart = preferredStart;
        _preferredEnd = preferredEnd;
        _actualStart = actualStart;
        _actualEnd = actualEnd;
      }
    }
    #endregion
    #region Factory Methods

    public static ProjectMasterInvoiceList GetProjectMasterInvoiceList(
      string projectName,
      string clientId,
      string preferredStart,
      string preferredEnd,
      string actualStart,
      string actualEnd)
    {
      return DataPortal.Fetch<ProjectMasterInvoiceList>(
        new SearchCriteria(projectName,
                              clientId,
                              preferredStart,
                              preferredEnd,
                              actualStart,
                              actualEnd));
    }

    #endregion
    #region Constructor

    /// <summary>
    /// Private, so lists are built only by the factory through the data portal.
    /// </summary>
    private ProjectMasterInvoiceList()
    { /* require use of factory methods */ }

    #endregion
    #region Data Access

    private void DataPortal_Fetch(SearchCriteria searchCriteria)
    {
      using (SqlConnection cn = new SqlConnection(Database.SWConnection))
      {
        cn.Open();
        using (SqlCommand cm = cn.CreateCommand())
        {
          // Plain text, because the statement is built at run time by QueryHandler instead of
          // naming a stored procedure.
          cm.CommandType = CommandType.Text;
          EltaRia.BusinessLayer.QueryHandler.QueryHandler qh = EltaRia.BusinessLayer.QueryHandler.QueryHandler.NewQueryHandler("vProjectInvoiceMaster");
          string query = qh.BuildQuery(searchCriteria);
          cm.CommandText = query;
          using (SafeDataReader dr = new SafeDataReader(cm.ExecuteReader()))
          {
            // The list is read-only outside loading, so Add is allowed only between this
            // assignment and the one after the loop.
            IsReadOnly = false;
            while (dr.Read())
            {
              ProjectMasterInvoiceInfo item = new ProjectMasterInvoiceInfo(dr);
              Add(item);
            }
            IsReadOnly = true;
          }
        }
      }
    }
    #endregion
  }
}
