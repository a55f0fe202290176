/*
 * Name/value list of the public property names of the Client business type, each name used as both
 * key and value, built by reflection and cached in a static field. GetList fetches the list once
 * and reuses it until InvalidateCache clears the field. DefaultClientProperty returns the first
 * key.
 */
using System;
using System.Reflection;

using Csla;

namespace EltaRia.BusinessLayer.PropertyLists
{
    [Serializable()]
    public class ClientPropertyList : NameValueListBase<string, string>
    {
        private static ClientPropertyList _list;

        /// <summary>
        /// Returns the key of the first item, in the order reflection listed the properties; an
        /// empty list throws NullReferenceException with a message instead.
        /// </summary>
        public static string DefaultClientProperty()
        {
            ClientPropertyList list = GetList();
            if (list.Count > 0)
            {
                return list.Items[0].Key;
            }
            else
            {
                throw new System.NullReferenceException("No client properties available; default property can not be returned");
            }
        }

        public static ClientPropertyList GetList()
        {
            if (_list == null)
            {
                _list = DataPortal.Fetch<ClientPropertyList>(new Criteria(typeof(ClientPropertyList)));
            }
            return _list;
        }

        public static void InvalidateCache()
        {
            _list = null;
        }

        #region Constructor

        private ClientPropertyList()
        { /* Prevent direct creation */ }

        #endregion

        #region Data Portal

        private void DataPortal_Fetch(Criteria criteria)
        {
            this.IsReadOnly = false;

            // Client is found by name in the loaded business assembly, and every public property
            // is then checked against the exclusion rules.
            Assembly a = Assembly.Load("EltaRia.BusinessLayer");
            Type t = a.GetType("EltaRia.BusinessLayer.Client");
            foreach (PropertyInfo p in t.GetProperties())
            {
                if (!ExcludeProperty(p))
                {
                    this.Add(new NameValuePair(p.Name, p.Name));
                }
            }

            this.IsReadOnly = true;
            this.RaiseListChangedEvents = true;
        }

        /// <summary>
        /// Names are matched by case-sensitive substring, so any name containing "Id", such as one
        /// starting with "Identity", is dropped, while "Width" stays. CSLA state properties and any
        /// property of type ClientProjects are also excluded.
        /// </summary>
        private bool ExcludeProperty(PropertyInfo property)
        {
            if (property.Name.Contains("Id")) { return true; }
            if (property.Name.Contains("BrokenRulesCollection")) { return true; }
            if (property.Name.Contains("IsValid")) { return true; }
            if (property.Name.Contains("IsNew")) { return true; }
            if (property.Name.Contains("IsSavable")) { return true; }
            if (property.Name.Contains("IsDirty")) { return true; }
            if (property.Name.Contains("IsDeleted")) { return true; }
            if (property.PropertyType == typeof(EltaRia.BusinessLayer.ClientProjects)) { return true; }
            return false;
        }

        #endregion

    }
}
