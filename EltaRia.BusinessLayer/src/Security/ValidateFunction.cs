/*
 * Role function names, grouped into security, admin and main areas, which business objects' Can*
 * methods pass to RoleAccess.HasRoleAccess to decide whether the current user may view, add, edit
 * or delete. Each area has one constant per action, except import, which has a single entry.
 * Callers reference the constants, so the string value is what gets checked: renaming a constant
 * changes no behaviour, but changing its text changes the name handed to HasRoleAccess.
 */
using System.Data.SqlClient;

namespace EltaRia.BusinessLayer.Security
{
    /// <summary>
    ///	Lists the functionality available for validation.
    /// </summary>
    internal static class ValidateFunction
    {
        #region Security
        // Security - User Roles
        public const string ViewSecurityRoles = "View Security Roles";
        /// <summary>
        /// Add, edit and delete for security roles follow the same naming as the view entry.
        /// </summary>
        public const string AddSecurityRoles = "Add Security Roles";
        public const string EditSecurityRoles = "Edit Security Roles";
        public const string DeleteSecurityRoles = "Delete Security Roles";

        // Security - Users
        public const string ViewSecurityUsers = "View Security Users";
        /// <summary>
        /// Checked by User.CanAddObject; User.CanEditObject also passes for holders of this right.
        /// </summary>
        public const string AddSecurityUsers = "Add Security Users";
        public const string EditSecurityUsers = "Edit Security Users";
        /// <summary>
        /// Checked by User.Save when the user is marked deleted.
        /// </summary>
        public const string DeleteSecurityUsers = "Delete Security Users";
        #endregion

        #region Admin
        // Admin - Client Groups
        public const string ViewClientGroups = "View Client Groups";
        public const string AddClientGroups = "Add Client Groups";
        public const string EditClientGroups = "Edit Client Groups";
        public const string DeleteClientGroups = "Delete Client Groups";

        // Admin - Invoice Types
        public const string ViewInvoiceTypes = "View Invoice Types";
        public const string AddInvoiceTypes = "Add Invoice Types";
        public const string EditInvoiceTypes = "Edit Invoice Types";
        public const string DeleteInvoiceTypes = "Delete Invoice Types";

        // Admin - Leave Types
        public const string ViewLeaveTypes = "View Leave Types";
        /// <summary>
        /// Checked by LeaveTypes.CanAddObject; as with users, holders of this right may also edit
        /// leave types.
        /// </summary>
        public const string AddLeaveTypes = "Add Leave Types";
        public const string EditLeaveTypes = "Edit Leave Types";
        /// <summary>
        /// LeaveTypes.Save requires this only when its deleted list holds rows that were already
        /// stored.
        /// </summary>
        public const string DeleteLeaveTypes = "Delete Leave Types";

        // Admin - Locations
        public const string ViewLocations = "View Locations";
        /// <summary>
        /// Locations follows the same pattern: the add right implies edit, and the delete right is
        /// needed only for stored rows.
        /// </summary>
        public const string AddLocations = "Add Locations";
        public const string EditLocations = "Edit Locations";
        public const string DeleteLocations = "Delete Locations";

        // Admin - Project Types
        public const string ViewProjectTypes = "View Project Types";
        public const string AddProjectTypes = "Add Project Types";
        public const string EditProjectTypes = "Edit Project Types";
        public const string DeleteProjectTypes = "Delete Project Types";

        // Admin - Project Milestones
        public const string ViewProjectMilestones = "View Project Milestones";
        public const string AddProjectMilestones = "Add Project Milestones";
        public const string EditProjectMilestones = "Edit Project Milestones";
        public const string DeleteProjectMilestones = "Delete Project Milestones";

        // Admin - Project SubStatuses
        public const string ViewProjectSubStatuses = "View Project Sub Statuses";
        /// <summary>
        /// The text reads "Sub Statuses" with a space, unlike the constant name.
        /// </summary>
        public const string AddProjectSubStatuses = "Add Project Sub Statuses";
        public const string EditProjectSubStatuses = "Edit Project Sub Statuses";
        public const string DeleteProjectSubStatuses = "Delete Project Sub Statuses";

        // Admin - Public Holidays
        public const string ViewPublicHolidays = "View Public Holidays";
        public const string AddPublicHolidays = "Add Public Holidays";
        public const string EditPublicHolidays = "Edit Public Holidays";
        public const string DeletePublicHolidays = "Delete Public Holidays";

        // Admin - Resource Positions
        public const string ViewResourcePositions = "View Resource Positions";
        public const string AddResourcePositions = "Add Resource Positions";
        public const string EditResourcePositions = "Edit Resource Positions";
        public const string DeleteResourcePositions = "Delete Resource Positions";

        // Admin - Email Templates
        public const string ViewEmailTemplates = "View Email Templates";
        /// <summary>
        /// Email template rights follow the same four-action pattern as the other admin areas.
        /// </summary>
        public const string AddEmailTemplates = "Add Email Templates";
        public const string EditEmailTemplates = "Edit Email Templates";
        public const string DeleteEmailTemplates = "Delete Email Templates";
        #endregion

        #region Main
        // Main - Clients
        public const string ViewClients = "View Clients";
        public const string AddClients = "Add Clients";
        public const string EditClients = "Edit Clients";
        public const string DeleteClients = "Delete Clients";

        // Main - Resources
        public const string ViewResources = "View Resources";
        public const string AddResources = "Add Resources";
        public const string EditResources = "Edit Resources";
        public const string DeleteResources = "Delete Resources";

        // Main - Projects
        public const string ViewProjects = "View Projects";
        /// <summary>
        /// Project rights follow the same four-action pattern; import below has one right.
        /// </summary>
        public const string AddProjects = "Add Projects";
        public const string EditProjects = "Edit Projects";
        public const string DeleteProjects = "Delete Projects";

        // Main - Import Data
        public const string ImportData = "Import Data";
        #endregion
    }
}
