using System;
using Csla;
using System.Security.Principal;
using EltaRia.BusinessLayer.Admin.Security;

namespace EltaRia.BusinessLayer.Security
{
    /// <summary>
    /// Checks whether the current user's roles grant access to a function.
    /// </summary>
    [Serializable()]
    public class RoleAccess
    {
        # region Private Static Validation Methods

        /// <summary>
        /// Determine whether the user is in a role that can access the
        /// specified function.
        /// </summary>
        public static bool HasRoleAccess(string functionName)
        {
            // Looks up the function by name; access is granted if the user is in any one of the
            // roles assigned to it.
            Function function = Function.GetFunction(functionName);

            foreach (FunctionRole item in function.Roles)
            {
                if (CurrentUserIsInRole(item.RoleDescription))
                    return true;
            }
            // A function that has no roles assigned grants access to nobody.
            return false;
        }
        # endregion

        # region Private Static Authorization Methods

        /// <summary>
        /// Return whether the user passes the specified role.
        /// </summary>
        private static bool CurrentUserIsInRole(string roleName)
        {
            // Uses the principal held by the framework's application context, so the check applies
            // to whoever the current request runs as.
            return ApplicationContext.User.IsInRole(roleName);
        }
        # endregion
    }
}
