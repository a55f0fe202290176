using System;
using System.Reflection;
using Csla;

namespace EltaRia.BusinessLayer.PropertyLists
{
    [Serializable()]
    public class ResourcePropertyList : NameValueListBase<string, string>
    {
        #region Business Methods

        /// <summary>
        /// Returns the default resource property to be used in ColumnLists (based off the first property in list).
        /// </summary>
        public static string DefaultResourceProperty()
        {
            // Loads and caches the list on first call, so the default depends on the cached copy
            // until InvalidateCache is called.
            ResourcePropertyList list = GetList();
            
            // Throws instead of returning null when the Resource type has no properties left after
            // exclusions.
            if (list.Count > 0)
            {
                return list.Items[0].Key;
            }
            else
            {
                throw new NullReferenceException("No resource properties available; default property can not be returned");
            }
        }


        #endregion

        #region Factory Methods

        /// <summary>
        /// Returns a (cached) collection of all Resource Properties.
        /// </summary>
        public static ResourcePropertyList GetList()
        {
            // The cache is a plain static with no lock; two first calls at once can both fetch,
            // and the last one stored wins.
            if (_list == null)
                _list = DataPortal.Fetch<ResourcePropertyList>(new NameValueListBase<string, string>.Criteria(typeof(ResourcePropertyList)));

            return _list;
        }

        #endregion

        #region Cache Management

        private static ResourcePropertyList _list;

        //clear the cache incase user's credentials or list content changes
        public static void InvalidateCache()
        {
            _list = null;
        }

        private ResourcePropertyList() { }

        #endregion

        #region Data Access

        //override the fetch method to load all Resource Property values directly from the Resource bo object
        private void DataPortal_Fetch(NameValueListBase<string, string>.Criteria criteria)
        {
            // The list must be writable while it is filled and is made read-only again afterwards.
            this.IsReadOnly = false;

            //  load list of resource properties (except for those specified by ExcludeProperty methods) from the business layer assembly
            Assembly assembly = Assembly.Load("EltaRia.BusinessLayer");
            Type projectType = assembly.GetType("EltaRia.BusinessLayer.Resource");
            // Property order comes from reflection, which the runtime does not guarantee, so the
            // "first" default property is not fixed.
            foreach (PropertyInfo property in projectType.GetProperties())
            {
                if (!ExcludeProperty(property))
                {
                    this.Add(new NameValueListBase<string, string>.NameValuePair(property.Name, property.Name));
                }
            }

            this.IsReadOnly = true;
            this.RaiseListChangedEvents = true;
        }

        private bool ExcludeProperty(PropertyInfo property)
        {
            // This is a substring match, so any property whose name contains "Id" is dropped, such
            // as "Paid" as well as "ClientId".
            if (property.Name.Contains("Id")) { return true; }
            if (property.Name.Contains("BrokenRulesCollection")) { return true; }
            if (property.Name.Contains("IsValid")) { return true; }
            if (property.Name.Contains("IsNew")) { return true; }
            if (property.Name.Contains("IsSavable")) { return true; }
            if (property.Name.Contains("IsDirty")) { return true; }
            if (property.Name.Contains("IsDeleted")) { return true; }
            // Collection-typed properties are left out, so only single-value properties of a
            // resource are listed.
            if (property.PropertyType == typeof(ResourceAssignments)) { return true; }
            if (property.PropertyType == typeof(ResourceLeaves)) { return true; }

            return false;
        }

        #endregion
    }
}
