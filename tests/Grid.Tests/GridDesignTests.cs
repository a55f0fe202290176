using System;
using System.Collections;
using System.IO;
using Infragistics.Win;
using Infragistics.Win.UltraWinGrid.Design;
using Microsoft.Win32;
using Xunit;

namespace Grid.Tests
{
	// The grid designer's presets manager: the presets it finds in the presets folders.
	public class GridDesignTests
	{
		[Fact]
		public void PresetsScanSkipsAnXmlFileThatIsNoPresetAndFindsTheRest()
		{
			// The runtime's machine registry, where the presets root folder is named, is kept in a folder of the test's own.
			string root = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName());
			Environment.SetEnvironmentVariable("MONO_REGISTRY_PATH", Path.Combine(root, "registry"));
			PresetsManager manager = new PresetsManager();
			using (RegistryKey key = Registry.ClassesRoot.CreateSubKey(manager.PresetsRegistryKey))
				key.SetValue(string.Empty, Path.Combine(root, "presets"));
			DirectoryInfo folder = manager.GetPresetsFolderForType("Grid", PresetsPlatform.Win, true);
			File.WriteAllText(Path.Combine(folder.FullName, "other.xml"), "<Settings />");
			File.WriteAllText(Path.Combine(folder.FullName, "plain.xml"), "<Preset TargetTypeName=\"Grid\" PresetType=\"1\" Name=\"Plain\" Description=\"\" />");

			ArrayList presets = manager.GetPresetsFiles("Grid", PresetType.Layout, PresetsPlatform.Win, true);
			Assert.Equal("Plain", ((PresetInfo)Assert.Single(presets)).Name);
		}
	}
}
