/*
 * Holds the single ResourceCustomizer that SR string lookups and the public Resources.Customizer
 * property share.
 */
using Infragistics.Shared;

internal class ResourceCustomizerLocator
{
	internal static readonly ResourceCustomizer	Customizer = new ResourceCustomizer();
}
