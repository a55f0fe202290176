using Infragistics.Shared;

/// <summary>
/// Used to determine if the requested class has been compiled into this assembly. This class exists as a workaround for the use of 
/// ResourceCustomizer in the Debug and Shared assembly configurations. 
/// </summary>
internal class ResourceCustomizerLocator
{
	/// <summary>
	/// Created once when the class is first used, then shared by every caller.
	/// </summary>
	static internal readonly ResourceCustomizer Customizer = new ResourceCustomizer();
}
