using System;
using System.Security.Principal;
using Csla.Core;
using Csla;
using Csla.Security;

namespace EltaRia.BusinessLayer.Security {
    /// <summary>
    /// This is the custom principal object for EltaRia
    /// </summary>
    [Serializable()]
    public class EltaRiaPrincipal : BusinessPrincipalBase {
        /// <summary>
        /// Private so principals are only made through Login, LoginWindows or Logout.
        /// </summary>
        private EltaRiaPrincipal(IIdentity identity)
            : base(identity) {
        }

        #region Factory Methods

        /// <summary>
        /// Logs in to the business layer with a specific
        /// username and password.
        /// </summary>
        /// <param name="username">Username value.</param>
        /// <param name="password">Password value.</param>
        public static bool Login(string username, string password) {
            // create the identity object
            EltaRiaIdentity identity =
              EltaRiaIdentity.GetIdentity(username, password);

            if (identity.IsAuthenticated) {
                // create the principal object
                EltaRiaPrincipal principal =
                  new EltaRiaPrincipal(identity);
                ApplicationContext.User = principal;
            }
            return identity.IsAuthenticated;
        }

        /// <summary>
        /// Logs in to the business layer with a specific
        /// username only on success of Windows Authentication
        /// </summary>
        /// <param name="username">Username value.</param>
        public static bool LoginWindows(string username) {
            // create the identity object
            EltaRiaIdentity identity =
              EltaRiaIdentity.GetIdentity(username);

            if (identity.IsAuthenticated) {
                // create the principal object
                EltaRiaPrincipal principal =
                  new EltaRiaPrincipal(identity);
                ApplicationContext.User = principal;
            }
            return identity.IsAuthenticated;
        }

        /// <summary>
        /// Logs the user out of the system, setting the
        /// user identity back to an unauthenticated identity.
        /// </summary>
        public static void Logout() {
            EltaRiaIdentity identity =
              EltaRiaIdentity.UnauthenticatedIdentity();
            EltaRiaPrincipal principal =
              new EltaRiaPrincipal(identity);
            ApplicationContext.User = principal;
        }

        /// <summary>
        /// Role checks are passed to the identity. The cast assumes it was built with a
        /// EltaRiaIdentity, which all the factory methods here do.
        /// </summary>
        public override bool IsInRole(string role) {
            EltaRiaIdentity ident = (EltaRiaIdentity)this.Identity;
            return ident.IsInRole(role);
        }
        #endregion
    }
}
