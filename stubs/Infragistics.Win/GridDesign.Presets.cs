// Stand-in for the presets of the suite's core library (Infragistics.Win): a control that supports presets
// hands out the object that holds its settings, and a preset is the part of those settings (the visual
// ones, reached through an appearance, or the layout ones, the rest) that differs from a new object's,
// saved to and read from an XML file and applied back. Written from the grid designer's callers.
using System;
using System.Collections;
using System.ComponentModel;
using System.Drawing;
using System.Globalization;
using System.Reflection;
using System.Windows.Forms;
using System.Xml;

namespace Infragistics.Win
{
	/// <summary>The kind of settings a preset holds; the designer's pages name each kind in several ways.</summary>
	public enum PresetType
	{
		/// <summary>All settings.</summary>
		Unknown = 0,
		/// <summary>The settings outside the appearances.</summary>
		Layout = 1,
		/// <summary>The settings of the appearances.</summary>
		Visual = 2,
		Undefined = Unknown, NoPreset = Unknown, Both = Unknown,
		Behavior = Layout, Behaviors = Layout,
		Appearance = Visual, Look = Visual,
	}

	/// <summary>The platform whose presets folder is meant.</summary>
	public enum PresetsPlatform { Win, Web }

	/// <summary>What saving a preset does when its file exists.</summary>
	public enum PresetsFileExistsOption { Prompt, Overwrite, DoNotOverwrite }

	/// <summary>Whether a saved preset file is made read-only.</summary>
	public enum PresetsFileReadOnlyOption
	{
		No, Yes,
		NotReadOnly = No, ReadOnly = Yes,
		MatchReadOnlyAttributeOfExistingFileElseNotReadOnly, MatchReadOnlyAttributeOfExistingFileElseReadOnly,
	}

	/// <summary>A control whose settings can be saved as presets.</summary>
	public interface ISupportPresets
	{
		/// <summary>The name under which the control's presets are filed.</summary>
		string GetPresetTargetTypeName();

		/// <summary>The object that holds the settings a preset saves and applies; a new one of its type gives the defaults.</summary>
		object GetPresetSettingsObject();
	}

	/// <summary>A preset: settings of a control by member path, read from a control or an XML file.</summary>
	public class PresetSerializer
	{
		private PresetType presetType;
		private string targetTypeName = string.Empty;
		private string presetName = string.Empty;
		private string presetDescription = string.Empty;
		private readonly Hashtable values = new Hashtable();
		private readonly ArrayList paths = new ArrayList();

		public PresetType PresetType { get { return this.presetType; } }
		public string TargetTypeName { get { return this.targetTypeName; } }
		public string PresetName { get { return this.presetName; } set { this.presetName = value ?? string.Empty; } }
		public string PresetDescription { get { return this.presetDescription; } set { this.presetDescription = value ?? string.Empty; } }

		/// <summary>A preset of <paramref name="presetType"/> for <paramref name="target"/>; it holds the settings that differ from the defaults.</summary>
		public static PresetSerializer FromObject(ISupportPresets target, PresetType presetType)
		{
			PresetSerializer preset = new PresetSerializer();
			preset.presetType = presetType;
			preset.targetTypeName = target.GetPresetTargetTypeName();
			preset.Capture(target);
			return preset;
		}

		/// <summary>Reads a preset that SaveAsXml wrote.</summary>
		public static PresetSerializer FromXml(string fileName)
		{
			XmlDocument doc = new XmlDocument();
			doc.Load(fileName);
			XmlElement root = doc.DocumentElement;
			PresetSerializer preset = new PresetSerializer();
			preset.presetType = (PresetType)Enum.Parse(typeof(PresetType), root.GetAttribute("PresetType"));
			preset.targetTypeName = root.GetAttribute("TargetTypeName");
			preset.presetName = root.GetAttribute("Name");
			preset.presetDescription = root.GetAttribute("Description");
			foreach (XmlElement setting in root.GetElementsByTagName("Setting"))
			{
				preset.paths.Add(setting.GetAttribute("Path"));
				preset.values[setting.GetAttribute("Path")] = setting.GetAttribute("Value");
			}
			return preset;
		}

		/// <summary>Writes the current settings of <paramref name="target"/> of this preset's type to <paramref name="fileName"/>; with no target, the preset's own.</summary>
		public void SaveAsXml(string fileName, ISupportPresets target)
		{
			if (target != null)
				this.Capture(target);
			XmlDocument doc = new XmlDocument();
			XmlElement root = doc.CreateElement("Preset");
			doc.AppendChild(root);
			root.SetAttribute("TargetTypeName", this.targetTypeName);
			// The type is written by number: its names have aliases.
			root.SetAttribute("PresetType", ((int)this.presetType).ToString(CultureInfo.InvariantCulture));
			root.SetAttribute("Name", this.presetName);
			root.SetAttribute("Description", this.presetDescription);
			foreach (string path in this.paths)
			{
				XmlElement setting = doc.CreateElement("Setting");
				setting.SetAttribute("Path", path);
				setting.SetAttribute("Value", (string)this.values[path]);
				root.AppendChild(setting);
			}
			doc.Save(fileName);
		}

		/// <summary>Sets the preset's settings on <paramref name="target"/>; with <paramref name="resetExistingSettings"/> the settings of its type are first set back to the defaults.</summary>
		public void Apply(ISupportPresets target, bool resetExistingSettings)
		{
			if (resetExistingSettings)
				ClearPresets(target, this.presetType);
			object settings = target.GetPresetSettingsObject();
			foreach (string path in this.paths)
				SetValue(settings, path, (string)this.values[path]);
			Control control = target as Control;
			if (control != null)
				control.Invalidate();
		}

		/// <summary>Sets the settings of <paramref name="presetType"/> on <paramref name="target"/> back to the defaults.</summary>
		public static void ClearPresets(ISupportPresets target, PresetType presetType)
		{
			object settings = target.GetPresetSettingsObject();
			Hashtable defaults = new Hashtable();
			ArrayList defaultPaths = new ArrayList();
			Walk(Activator.CreateInstance(settings.GetType()), string.Empty, presetType, false, defaults, defaultPaths, new ArrayList());
			Hashtable current = new Hashtable();
			ArrayList currentPaths = new ArrayList();
			Walk(settings, string.Empty, presetType, false, current, currentPaths, new ArrayList());
			foreach (string path in currentPaths)
				if (defaults.ContainsKey(path) && !object.Equals(defaults[path], current[path]))
					SetValue(settings, path, (string)defaults[path]);
			Control control = target as Control;
			if (control != null)
				control.Invalidate();
		}

		/// <summary>Records the target's settings of this preset's type that differ from a new settings object's.</summary>
		private void Capture(ISupportPresets target)
		{
			object settings = target.GetPresetSettingsObject();
			Hashtable defaults = new Hashtable();
			Walk(Activator.CreateInstance(settings.GetType()), string.Empty, this.presetType, false, defaults, new ArrayList(), new ArrayList());
			Hashtable current = new Hashtable();
			ArrayList currentPaths = new ArrayList();
			Walk(settings, string.Empty, this.presetType, false, current, currentPaths, new ArrayList());
			this.values.Clear();
			this.paths.Clear();
			foreach (string path in currentPaths)
				if (!object.Equals(defaults[path], current[path]))
				{
					this.paths.Add(path);
					this.values[path] = current[path];
				}
		}

		private static bool IsLeaf(Type type)
		{
			return type.IsPrimitive || type.IsEnum || type == typeof(string) || type == typeof(Color) || type == typeof(decimal);
		}

		/// <summary>Collects the settable values under <paramref name="obj"/> as text by member path; an appearance's values are visual, the rest layout.</summary>
		private static void Walk(object obj, string prefix, PresetType presetType, bool visual, Hashtable values, ArrayList paths, ArrayList visited)
		{
			if (obj == null || visited.Contains(obj))
				return;
			visited.Add(obj);
			visual = visual || obj is AppearanceBase;
			foreach (MemberInfo member in obj.GetType().GetMembers(BindingFlags.Public | BindingFlags.Instance))
			{
				Type type;
				bool settable;
				FieldInfo field = member as FieldInfo;
				PropertyInfo property = member as PropertyInfo;
				if (field != null && !field.IsInitOnly && !field.IsLiteral)
				{
					type = field.FieldType;
					settable = true;
				}
				else if (property != null && property.CanRead && property.GetIndexParameters().Length == 0)
				{
					type = property.PropertyType;
					settable = property.CanWrite && property.GetSetMethod() != null;
				}
				else
					continue;
				if (member.Name == "Key" || typeof(Control).IsAssignableFrom(type) || typeof(UIElement).IsAssignableFrom(type)
					|| typeof(IEnumerable).IsAssignableFrom(type) && type != typeof(string) || type == typeof(Type))
					continue;
				string path = prefix.Length == 0 ? member.Name : prefix + "." + member.Name;
				if (IsLeaf(type))
				{
					if (!settable || !Includes(presetType, visual))
						continue;
					object value = field != null ? field.GetValue(obj) : property.GetValue(obj, null);
					paths.Add(path);
					values[path] = TypeDescriptor.GetConverter(type).ConvertToInvariantString(value);
				}
				else if (type.IsClass)
				{
					object child = field != null ? field.GetValue(obj) : property.GetValue(obj, null);
					Walk(child, path, presetType, visual, values, paths, visited);
				}
			}
		}

		private static bool Includes(PresetType presetType, bool visual)
		{
			return presetType == PresetType.Unknown || (presetType == PresetType.Visual) == visual;
		}

		/// <summary>Sets the value at <paramref name="path"/> under <paramref name="obj"/>; a path that no longer leads to a member is skipped.</summary>
		private static void SetValue(object obj, string path, string text)
		{
			string[] names = path.Split('.');
			for (int i = 0; obj != null && i < names.Length; i++)
			{
				MemberInfo[] found = obj.GetType().GetMember(names[i], BindingFlags.Public | BindingFlags.Instance);
				if (found.Length == 0)
					return;
				FieldInfo field = found[0] as FieldInfo;
				PropertyInfo property = found[0] as PropertyInfo;
				if (i < names.Length - 1)
				{
					obj = field != null ? field.GetValue(obj) : property != null ? property.GetValue(obj, null) : null;
					continue;
				}
				Type type = field != null ? field.FieldType : property != null ? property.PropertyType : null;
				if (type == null)
					return;
				object value = TypeDescriptor.GetConverter(type).ConvertFromInvariantString(text);
				if (field != null)
					field.SetValue(obj, value);
				else if (property.CanWrite)
					property.SetValue(obj, value, null);
			}
		}
	}
}
