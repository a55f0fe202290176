/*
 * Read-only row of project search results, filled column by column from a data reader. The default
 * constructor is private and the reader constructor is internal, so only code in this assembly
 * that already holds a reader positioned on a row can build one.
 */
using System;

using Csla;
using Csla.Data;


namespace EltaRia.BusinessLayer
{
    [Serializable()]
    public class ProjectSearchInfo : ReadOnlyBase<ProjectSearchInfo>
    {
    #region Properties and Indexers

        private string _projectName;
        public string ProjectName
        {
            get { return _projectName; }
        }

        private string _clientNumber;
        public string ClientNumber
        {
            get { return _clientNumber; }
        }

        private string _clientName;
        public string ClientName
        {
            get { return _clientName; }
        }

        private string _projectType;
        public string ProjectType
        {
            get { return _projectType; }
        }

        private int _yearEnd;
        public int YearEnd
        {
            get { return _yearEnd; }
        }

        private string _inChargeName;
        public string InChargeName
        {
            get { return _inChargeName; }
        }

        private string _projectStatus;
        public string ProjectStatus
        {
            get { return _projectStatus; }
        }

        /// <summary>
        /// Dates are kept as SmartDate and handed out only as their text form.
        /// </summary>
        private SmartDate _preferredStart;
        public string PreferredStart
        {
            get { return _preferredStart.Text; }
        }

        private SmartDate _preferredEnd;
        public string PreferredEnd
        {
            get { return _preferredEnd.Text; }
        }
        #endregion

    #region General

        /// <summary>
        /// Returns a value indicating the primary key for this object.
        /// </summary>
        protected override object GetIdValue()
        {
            // The project name is the identity value given to the framework, so rows with the same
            // name share one identity.
            return _projectName;
        }

        /// <summary>
        /// Returns a string representing this object
        /// </summary>
        public override string ToString()
        {
            return _projectName;
        }

        #endregion

        #region Constructors

        private ProjectSearchInfo()
        {
            // force use of factory methods
        }

        /// <summary>
        /// Reads the current row only: the caller must call Read first and moves to the next row
        /// itself. Each column name here must exist in the result set.
        /// </summary>
        internal ProjectSearchInfo(SafeDataReader dr)
        {
            _projectName = dr.GetString("ProjectName");
            _clientNumber = dr.GetString("ClientNumber");
            _clientName = dr.GetString("ClientName");
            _projectType = dr.GetString("ProjectType");
            // YearEnd is read as an integer, not as a date.
            _yearEnd = dr.GetInt32("YearEnd");
            _inChargeName = dr.GetString("InChargeName");
            _projectStatus = dr.GetString("ProjectStatus");
            _preferredStart = dr.GetSmartDate("PreferredStart");
            _preferredEnd = dr.GetSmartDate("PreferredEnd");
        }

        #endregion
    }
}
