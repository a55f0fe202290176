using Infragistics.Shared;

/// <summary>
/// The type used to generate a ResourceCustomizer for the UltraWinTree control.
/// </summary>
internal class ResourceCustomizerLocator
{
	/// <summary>
	/// This single shared customizer is created once when the type is first used. It sits in the
	/// global namespace, which is why SR refers to it with global::.
	/// </summary>
	internal static readonly ResourceCustomizer Customizer = new ResourceCustomizer( );
}
