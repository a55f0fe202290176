/// <summary>
/// Holds the one customizer shared by the whole assembly; Resources.Customizer and SR both read
/// this same instance.
/// </summary>
internal class ResourceCustomizerLocator
{
    // Singleton instance of the ResourceCustomizer.This instance is set to publically accessible 
    // only through the Customizer property.
    internal static readonly Infragistics.Shared.ResourceCustomizer Customizer = new Infragistics.Shared.ResourceCustomizer();
}
