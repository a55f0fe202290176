/*
 * Read-only CSLA object for one row of a database listing. It keeps only the row's "name" column,
 * which is also its identity and its display text, and only code in this assembly can create it
 * from a reader row.
 */
using System;
using System.Text;
using Csla;
using DLS=Csla.Data.SafeDataReader;


namespace EltaRia.BusinessLayer
{
    [Serializable]
    public class DatabaseInfo : ReadOnlyBase<DatabaseInfo>
    {
        #region Business Methods
        string _name;
        /// <summary>
        /// returns the name of this database
        /// </summary>
        public string Name
        {
            get { return _name; }
        }

        protected override object GetIdValue()
        {
            return _name;
        }
        #endregion
        #region Overrides

        public override string ToString()
        {
            return _name;
        }

        #endregion

        #region Constructors
        private DatabaseInfo()
        { }

        /// <summary>
        /// Reads the row the caller has already moved the reader onto.
        /// </summary>
        internal DatabaseInfo(DLS dr)
        {
            _name = dr.GetString("name");
        }
        #endregion
    }
}
