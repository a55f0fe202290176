// Written for this build: the part's own resource customizer, which its SR reads (each part of the suite
// holds one; the first commit's copy of this part lacks it).
using Infragistics.Shared;

internal class ResourceCustomizerLocator
{
	/// <summary>
	/// Created once when the class is first used, then shared by every caller.
	/// </summary>
	static internal readonly ResourceCustomizer Customizer = new ResourceCustomizer();
}
