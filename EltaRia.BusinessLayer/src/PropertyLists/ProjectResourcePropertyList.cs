/*
 * Lists the names of the public properties of the ProjectResource business type as name/value
 * pairs, each name serving as both key and value. Names that match an exclusion list are left out.
 * The list is built by reflection and cached in a static field after the first GetList call. It is
 * rebuilt only after InvalidateCache clears that field.
 */
using System;
using Csla;
using System.Data.SqlClient;
using System.Reflection;

namespace EltaRia.BusinessLayer.PropertyLists
{
    [Serializable]
    public class ProjectResourcePropertyList : Csla.NameValueListBase<string, string>
    {
               #region Methods

        /// <summary>
        /// Shared by all callers; null means the next GetList call fetches and caches a new list.
        /// </summary>
        private static ProjectResourcePropertyList _list;
        /// <summary>
        /// Returns the key of the first entry, in the order reflection returned the properties, and
        /// throws when the list is empty.
        /// </summary>
        public static string DefaultProjectResourceProperty()
        {
            ProjectResourcePropertyList list = GetList();
            if (list.Count > 0)
                return list.Items[0].Key;
            throw new NullReferenceException("No project resource properties available; default property can not be returned");
        }

        #endregion

        #region Factory Methods

        public static ProjectResourcePropertyList GetList()
        {
            if (_list == null)
                _list = Csla.DataPortal.Fetch<ProjectResourcePropertyList>(new Criteria(typeof(ProjectResourcePropertyList)));

            return _list;
        }

        public static void InvalidateCache()
        {
            _list = null;
        }

        private ProjectResourcePropertyList()
        { /* Require use of factory methods */ }

        private void DataPortal_Fetch(Criteria criteria)
        {
            this.IsReadOnly = false;

            Assembly asm = System.Reflection.Assembly.Load("EltaRia.BusinessLayer");
            Type type = asm.GetType("EltaRia.BusinessLayer.ProjectResource");

            // Each public property of the type not filtered out becomes a pair whose key and value
            // are both the property name.
            foreach (PropertyInfo prop in type.GetProperties())
            {
                if (!ExcludeProperty(prop))
                    this.Add(new NameValuePair(prop.Name, prop.Name));
            }
            this.IsReadOnly = true;

            this.RaiseListChangedEvents = true;
        }

        /// <summary>
        /// Matches are case-sensitive substring tests, so 'ResourceId' and 'IsDirty' are excluded,
        /// while a name containing none of these pieces is kept.
        /// </summary>
        private bool ExcludeProperty(PropertyInfo property)
        {
            if (property.Name.Contains("Id"))
                return true;
            if (property.Name.Contains("BrokenRulesCollection"))
                return true;
            if (property.Name.Contains("IsValid"))
                return true;
            if (property.Name.Contains("IsNew"))
                return true;
            if (property.Name.Contains("IsSavable"))
                return true;
            if (property.Name.Contains("IsDirty"))
                return true;
            if (property.Name.Contains("IsDeleted"))
                return true;
            if (property.Name.Contains("RequiresEmail"))
                return true;
            return false;
        }
        #endregion
    }
}
