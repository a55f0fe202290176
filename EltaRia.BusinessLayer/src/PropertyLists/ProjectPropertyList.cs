/*
 * Builds a cached list of property names taken from the Project type by reflection; each
 * name/value pair uses the property name as both key and value. GetList fetches through the data
 * portal only when the static cache is empty, and InvalidateCache clears it so the next call
 * reloads. DefaultProjectProperty returns the first key of that list.
 */
using System;
using System.Data.SqlClient;

using Csla;
using System.Reflection;

namespace EltaRia.BusinessLayer.PropertyLists
{
    [Serializable()]
    public class ProjectPropertyList : NameValueListBase<string, string>
    {
        #region Business Methods

        /// <summary>
        /// Useful for binding
        /// </summary>
        public static string DefaultProjectProperty()
        {
            ProjectPropertyList list = GetList();

            if (list.Count > 0)
            {
                // The first name follows the order GetProperties returned, which reflection does
                // not guarantee.
                return list.Items[0].Key;
            }
            else
            {
                // An empty list has no default, so this throws instead of returning null.
                throw new NullReferenceException("No project properties available; default property can not be returned");
            }
        }

        #endregion
        #region Factory Methods

        /// <summary>
        /// Static, so one loaded list serves every caller until InvalidateCache clears it.
        /// </summary>
        private static ProjectPropertyList _list;

        /// <summary>
        /// Gets the list of project property names.
        /// </summary>
        public static ProjectPropertyList GetList()
        {
            if (_list == null)
                _list = DataPortal.Fetch<ProjectPropertyList>(new Criteria(typeof(ProjectPropertyList)));
            return _list;
        }
        public static void InvalidateCache()
        {
            _list = null;
        }
        private ProjectPropertyList()
        { /* force use of factory methods */ }

        #endregion
        #region Data Access

        private void DataPortal_Fetch(NameValueListBase<string, string>.Criteria criteria)
        {
            // pull read only properties from Project, lest they want to use custom fields
            RaiseListChangedEvents = false;
            IsReadOnly = false;
            // Project is looked up by name at run time; a failed load or lookup throws here.
            Assembly ass = Assembly.Load("EltaRia.BusinessLayer");
            Type projectType = ass.GetType("EltaRia.BusinessLayer.Project");
            // GetProperties returns public properties, including inherited CSLA state flags, which
            // ExcludeProperty drops.
            foreach (PropertyInfo pi in projectType.GetProperties())
            {
                if (!ExcludeProperty(pi))
                {
                    Add(new NameValuePair(pi.Name, pi.Name));
                }
            }
            IsReadOnly = true;
            RaiseListChangedEvents = true;
        }
        private bool ExcludeProperty(PropertyInfo property)
        {
            // exclude properties pertaining more directly to the business logic
            if (property.Name.Contains("Id")) { return true; }
            // These checks are case-sensitive substring matches, as is the "Id" check above, so
            // "ClientId" and "Identifier" are dropped but "Paid" is kept.
            if (property.Name.Contains("BrokenRulesCollection")) { return true; }
            if (property.Name.Contains("IsValid")) { return true; }
            if (property.Name.Contains("IsNew")) { return true; }
            if (property.Name.Contains("IsSavable")) { return true; }
            if (property.Name.Contains("IsDirty")) { return true; }
            if (property.Name.Contains("IsDeleted")) { return true; }

            // exclude properties containing collections
            if (property.PropertyType == typeof(ProjectResources)) { return true; }
            if (property.PropertyType == typeof(ProjectInvoices)) { return true; }
            if (property.PropertyType == typeof(ProjectLogs)) { return true; }

            return false;
        }
        #endregion
    }
}
