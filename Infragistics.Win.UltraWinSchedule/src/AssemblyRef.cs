/*
 * Sets assembly-level attributes (company, shared version constant, no delay signing, security
 * transparency) and defines a holder class for the base resource name constant.
 */
using System.Reflection;

// Set up the assembly info
[assembly: System.Reflection.AssemblyCompanyAttribute("Infragistics Inc.")]
[assembly: System.Reflection.AssemblyVersionAttribute( Infragistics.Shared.AssemblyVersion.CVersionNumber )]
[assembly: System.Reflection.AssemblyDelaySignAttribute(false)]
[assembly: System.Security.SecurityTransparent()]

/// <summary>
/// Holds only a constant and is never instantiated here.
/// </summary>
class AssemblyRef
{
    public const string BaseResourceName = "Infragistics.Win.UltraWinSchedule.strings";
}
