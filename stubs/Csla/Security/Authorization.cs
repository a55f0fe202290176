// Stand-in for the Csla business-object library: per-property read and write roles
// (AuthorizationRules) and the principal base, written from the calls in EltaRia.WindowsUI and EltaRia.BusinessLayer.
using System;
using System.Collections.Generic;
using System.Security.Principal;

namespace Csla.Authorization
{
    /// <summary>An object that answers whether the current user may read or write a property.</summary>
    public interface IAuthorizeReadWrite
    {
        bool CanReadProperty(string propertyName);
        bool CanWriteProperty(string propertyName);
    }

    /// <summary>
    /// Roles allowed to read and to write each property. A property with no allowed roles is open to
    /// every user.
    /// </summary>
    [Serializable]
    public class AuthorizationRules
    {
        private readonly Dictionary<string, List<string>> _allowRead = new Dictionary<string, List<string>>();
        private readonly Dictionary<string, List<string>> _allowWrite = new Dictionary<string, List<string>>();

        private static void AddRoles(Dictionary<string, List<string>> table, string propertyName, string[] roles)
        {
            List<string> list;
            if (!table.TryGetValue(propertyName, out list))
                table[propertyName] = list = new List<string>();
            list.AddRange(roles);
        }

        public void AllowRead(string propertyName, params string[] roles)
        {
            AddRoles(_allowRead, propertyName, roles);
        }

        public void AllowWrite(string propertyName, params string[] roles)
        {
            AddRoles(_allowWrite, propertyName, roles);
        }

        private static bool InAny(Dictionary<string, List<string>> table, string propertyName, IPrincipal user)
        {
            List<string> roles;
            if (table.TryGetValue(propertyName, out roles))
                foreach (string role in roles)
                    if (user != null && user.IsInRole(role))
                        return true;
            return false;
        }

        private static bool IsAllowed(Dictionary<string, List<string>> allow, string propertyName)
        {
            return !allow.ContainsKey(propertyName) || InAny(allow, propertyName, ApplicationContext.User);
        }

        public bool IsReadAllowed(string propertyName)
        {
            return IsAllowed(_allowRead, propertyName);
        }

        public bool IsWriteAllowed(string propertyName)
        {
            return IsAllowed(_allowWrite, propertyName);
        }
    }
}

namespace Csla.Security
{
    /// <summary>Base of the program's principal: holds its identity; role checks are the subclass's.</summary>
    [Serializable]
    public class BusinessPrincipalBase : IPrincipal
    {
        private readonly IIdentity _identity;

        protected BusinessPrincipalBase(IIdentity identity)
        {
            _identity = identity;
        }

        public IIdentity Identity
        {
            get { return _identity; }
        }

        public virtual bool IsInRole(string role)
        {
            return false;
        }
    }
}
