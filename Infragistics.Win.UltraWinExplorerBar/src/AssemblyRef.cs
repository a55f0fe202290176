using System.Resources;

/// <summary>
/// Defines the BaseName of the resource file for this assembly.
/// </summary>
internal class AssemblyRef 
{
    /// <summary>
    /// Must match the embedded strings resource's namespace and file name, or resource lookups fail
    /// at runtime.
    /// </summary>
    public const string BaseResourceName = "Infragistics.Win.UltraWinExplorerBar.strings";
}
