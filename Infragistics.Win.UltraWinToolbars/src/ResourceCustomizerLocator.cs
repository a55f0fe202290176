/*
 * Holds the single shared ResourceCustomizer returned by the public Resources.Customizer property.
 */
using System.Security.Permissions;

using Infragistics.Shared;

internal class ResourceCustomizerLocator
{
	internal static readonly ResourceCustomizer Customizer = new ResourceCustomizer();
}
