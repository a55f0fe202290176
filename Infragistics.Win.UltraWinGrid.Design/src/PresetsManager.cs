/*
 * Finds, lists and saves preset XML files, and keeps the related per-user options in the registry.
 * The root presets folder comes from the default value of a registry key under the classes root,
 * which is created with a built-in default path when missing. Win and Web subfolders, and per-type
 * Standard or Custom folders below them, are built from that root and created on demand. The
 * listing methods scan folders and keep files that pass a quick XML check, deserialize without
 * error, and match the requested preset type and target type name. PresetInfo and PresetFolderInfo
 * carry results, and IGFolderBrowser wraps a folder picker.
 */
using System;
using System.Collections;
using System.Windows.Forms;
using System.Drawing.Drawing2D;
using Microsoft.Win32;
using System.IO;

namespace Infragistics.Win.UltraWinGrid.Design
{
	/// <summary>
	/// Component for loading presets files.
	/// </summary>
	public class PresetsManager
	{
		private const string REGKEY_NETADVANTAGE = @"Infragistics.NET.Advantage";
		private const string REGKEY_NETADVANTAGEPRESETS = "Presets";
		private const string REGKEY_PRESETS_USEROPTIONS = @"Software\Infragistics\Presets";

		private const string DEFAULT_PRESETS_FOLDER = @"C:\Program Files\Common Files\Infragistics\Presets";
		private const string FOLDER_WEBPRESETS	    = "Web",
							 FOLDER_WINPRESETS      = "Win",
							 FOLDER_CUSTOM          = "Custom",
							 FOLDER_STANDARD        = "Standard";

		private const string REGVAL_STANDARD_FOLDER_SEARCH_OPTION = "SearchStandardPresetsFolder",
							 REGVAL_CUSTOM_FOLDER_SEARCH_OPTION = "SearchCustomPresetsFolder";

		
		/// <summary>
		/// IsPresetNameValid rejects these characters. Windows forbids all of them in file names,
		/// which matters because SavePreset uses the preset name as the file name.
		/// </summary>
		public const string INVALID_PRESETNAME_CHARACTERS = "\\/:*?<>|\"";

		/// <summary>
		/// Cached by the properties below on first successful access and never reset, so registry
		/// or disk changes made after that are not seen by this instance.
		/// </summary>
		private DirectoryInfo presetsFolder = null,
						     webPresetsFolder = null,
						     winPresetsFolder = null;

		private string defaultPresetFolderLiteral = "<Default Presets Folder>";

		public PresetsManager()
		{
			// Replaces the field's inline fallback text with the localized resource string.
			this.defaultPresetFolderLiteral = Shared.SR.GetString("PresetsOptions_DefaultPresetsFolder");
		}

		//*******************************************************************
		private DirectoryInfo PresetsFolder
		{
			get
			{
				// When a key cannot be obtained, the getter returns null without caching anything,
				// so the next access tries again.
				if 	(this.presetsFolder == null)
				{
					RegistryKey netAdvantageRegKey = Registry.ClassesRoot.OpenSubKey(REGKEY_NETADVANTAGE, true);
					if (netAdvantageRegKey == null)
					{
						// The key returned by CreateSubKey is replaced by a fresh writable open of
						// the same key, so later code always works with the writable handle.
						netAdvantageRegKey = Registry.ClassesRoot.CreateSubKey(REGKEY_NETADVANTAGE);

						if (netAdvantageRegKey != null)
							netAdvantageRegKey = Registry.ClassesRoot.OpenSubKey(REGKEY_NETADVANTAGE, true);
					}

					if (netAdvantageRegKey != null)
					{
						RegistryKey presetsRegKey = netAdvantageRegKey.OpenSubKey(REGKEY_NETADVANTAGEPRESETS, true);

						if (presetsRegKey == null)
						{
							presetsRegKey = netAdvantageRegKey.CreateSubKey(REGKEY_NETADVANTAGEPRESETS);

							// The unnamed (default) value is written only when the Presets key is
							// newly created, so an existing key keeps whatever path it already
							// holds.
							if (presetsRegKey != null)
								presetsRegKey.SetValue(string.Empty, PresetsManager.DEFAULT_PRESETS_FOLDER);
						}

						if (presetsRegKey != null)
						{
							// The default path is also used as the fallback when the key exists
							// but has no default value.
							string path = presetsRegKey.GetValue(string.Empty, PresetsManager.DEFAULT_PRESETS_FOLDER) as string;

							if (!Directory.Exists(path))
								Directory.CreateDirectory(path);

							this.presetsFolder = new DirectoryInfo(path);
						}
						else
							return null;

					}
					else
						return null;
				}

				return this.presetsFolder;
			}
		}
		//*******************************************************************
		private DirectoryInfo WebPresetsFolder
		{
			get
			{
				if (this.webPresetsFolder == null)
				{
					// Nothing is cached when the root is unavailable, so a later access can still
					// succeed.
					if (this.PresetsFolder == null)
						return null;

					// The path is built by plain concatenation with a backslash, giving root\Web.
					// The folder is created if it does not exist.
					string webPresetsFolder = this.PresetsFolder.FullName + @"\" + PresetsManager.FOLDER_WEBPRESETS;
					if (!Directory.Exists(webPresetsFolder))
						Directory.CreateDirectory(webPresetsFolder);

					this.webPresetsFolder = new DirectoryInfo(webPresetsFolder);
				}

				return this.webPresetsFolder;
			}	
		}
		//*******************************************************************
		private DirectoryInfo WinPresetsFolder
		{
			get
			{
				if (this.winPresetsFolder == null)
				{
					if (this.PresetsFolder == null)
						return null;

					// Same as WebPresetsFolder, but gives root\Win.
					string winPresetsFolder = this.PresetsFolder.FullName + @"\" + PresetsManager.FOLDER_WINPRESETS;
					if (!Directory.Exists(winPresetsFolder))
						Directory.CreateDirectory(winPresetsFolder);

					this.winPresetsFolder = new DirectoryInfo(winPresetsFolder);
				}

				return this.winPresetsFolder;
			}	
		}

		//*******************************************************************
		public string DefaultPresetFolderLiteral
		{
			get { return this.defaultPresetFolderLiteral; }
		}



		//*******************************************************************
		public string PresetsRegistryKey
		{
			// The same path as the two registry constants joined by a backslash, relative to the
			// classes root that PresetsFolder reads.
			get { return @"Infragistics.NET.Advantage\Presets"; }
		}
		//*******************************************************************
		public string PresetsUserOptionsRegistryKey
		{
			// Relative to the current-user hive. The search options and user folder entries are
			// stored here.
			get { return PresetsManager.REGKEY_PRESETS_USEROPTIONS; }
		}
		//*******************************************************************
		private bool DeleteFile(string fullPath)
		{
			try
			{
				// The read-only flag is cleared first because File.Delete fails on read-only
				// files. Any exception, such as a missing file or denied access, is turned into
				// false. SavePreset calls this without checking the result.
				File.SetAttributes(fullPath, File.GetAttributes(fullPath) & ~FileAttributes.ReadOnly);
				File.Delete(fullPath);
				return true;
			}
			catch
			{
				return false;
			}
		}
		//*******************************************************************
		private bool IsValidXmlFile(string fileName)
		{
			try
			{
				// Only the first node is read, so a file with a valid start but broken later
				// content still passes. Full parsing errors come from PresetSerializer.FromXml,
				// which both callers catch.
				System.Xml.XmlTextReader reader = new System.Xml.XmlTextReader(fileName);
				// A null resolver stops external resources from being fetched while the file is
				// read.
				reader.XmlResolver = null;
				reader.Read();
				reader.Close();
				reader = null;
				return true;
			}
			catch 
			{
				return false;
			}

		}

		//*******************************************************************
		public bool GetStandardFolderSearchOption()
		{
			RegistryKey presetsUserOptionsRegKey = null;
			try
			{
				// CreateSubKey opens the key, or creates it on first run. A missing value defaults
				// to true, so searching is on unless it has been turned off.
				presetsUserOptionsRegKey = Registry.CurrentUser.CreateSubKey(REGKEY_PRESETS_USEROPTIONS);
				if (presetsUserOptionsRegKey != null)
					return Convert.ToBoolean(presetsUserOptionsRegKey.GetValue(REGVAL_STANDARD_FOLDER_SEARCH_OPTION, true));
				else
					return true;
			}
			finally
			{
				if (presetsUserOptionsRegKey != null)
					presetsUserOptionsRegKey.Close();
			}
		}
		//*******************************************************************
		public bool GetCustomFolderSearchOption()
		{
			RegistryKey presetsUserOptionsRegKey = null;
			try
			{
				// Works the same way as GetStandardFolderSearchOption, but reads the custom-folder
				// value.
				presetsUserOptionsRegKey = Registry.CurrentUser.CreateSubKey(REGKEY_PRESETS_USEROPTIONS);
				if (presetsUserOptionsRegKey != null)
					return Convert.ToBoolean(presetsUserOptionsRegKey.GetValue(REGVAL_CUSTOM_FOLDER_SEARCH_OPTION, true));
				else
					return true;
			}
			finally
			{
				if (presetsUserOptionsRegKey != null)
					presetsUserOptionsRegKey.Close();
			}
		}

		//*******************************************************************
		public ArrayList GetPresetsFiles(string requestedTargetTypeName, Win.PresetType requestedPresetType, PresetsPlatform requestedPresetsPlatform, bool isCustom)
		{
			// Returns null rather than an empty list when the name is empty, when searching of the
			// requested folder kind is turned off, or when no folder is available. Callers must
			// handle null. The name must not be null.
			if (requestedTargetTypeName.Length == 0)
				return null;

			if (isCustom && !GetCustomFolderSearchOption())
				return null;

			if (!isCustom && !GetStandardFolderSearchOption())
				return null;

			// This call creates the Standard or Custom folder if it is missing, so a first listing
			// can leave an empty folder behind.
			DirectoryInfo presetsFolder = GetPresetsFolderForType(requestedTargetTypeName, requestedPresetsPlatform, isCustom);

			if (presetsFolder == null)
				return null;

			FileInfo[] files = presetsFolder.GetFiles();
			ArrayList presetInfos = new ArrayList(files.Length);
			Win.PresetSerializer presetSerializer;
			foreach (FileInfo file in files)
			{
				if (file != null && IsValidXmlFile(file.FullName))
				{
					try
					{
						// Any exception from deserializing one file is swallowed, so a bad file is
						// skipped and the scan continues.
						presetSerializer = Win.PresetSerializer.FromXml(file.FullName);
						// Include the target type name comparison too.
						if (presetSerializer.PresetType == requestedPresetType &&
							0 == string.Compare(presetSerializer.TargetTypeName, requestedTargetTypeName, true))
							presetInfos.Add(new PresetInfo(file, presetSerializer.PresetName, presetSerializer.PresetDescription, presetSerializer.PresetType));
					}
					catch {}
				}
			}
			// Capacity started at the file count and is trimmed to the number of matches.
			presetInfos.TrimToSize();

			return presetInfos;
		}
		//*******************************************************************
		public ArrayList GetPresetsFiles(string requestedTargetTypeName, Win.PresetType requestedPresetType, PresetFolderInfo[] presetFolderInfos)
		{
			// Returns null for a null or empty array. The IsActive flags are ignored here, so
			// active filtering has to happen earlier, for example through
			// GetUserDefinedPresetsFolders.
			if (presetFolderInfos == null || presetFolderInfos.Length < 1)
				return null;

			DirectoryInfo[] folders = new DirectoryInfo[presetFolderInfos.Length];
			int i = 0;
			// Non-null entries are packed to the front and trailing slots stay null. For example,
			// [A, null, B] becomes [A, B, null]; the overload below skips the nulls.
			foreach(PresetFolderInfo presetFolderInfo in presetFolderInfos)
			{
				if (presetFolderInfo != null)
				{
					folders[i] = presetFolderInfo.DirectoryInfo;
					i++;
				}
			}

			return GetPresetsFiles(requestedTargetTypeName, requestedPresetType, folders);
		}
		//*******************************************************************
		public ArrayList GetPresetsFiles(string requestedTargetTypeName, Win.PresetType requestedPresetType, DirectoryInfo[] folders)
		{
			// Unlike the platform overload, this one does not check the registry search options.
			if (requestedTargetTypeName.Length == 0)
				return null;

			if (folders == null || folders.Length < 1)
				return null;

			// The capacity of ten per folder is only an initial guess and is trimmed at the end.
			ArrayList presetInfos = new ArrayList(folders.Length * 10);

			FileInfo[] files;
			Win.PresetSerializer presetSerializer;

			// Results follow folder order, then GetFiles order. A folder that appears twice has
			// its presets listed twice.
			foreach(DirectoryInfo folder in folders)
			{
				if (folder != null)
				{
					files = folder.GetFiles();
					foreach (FileInfo file in files)
					{
						if (file != null && IsValidXmlFile(file.FullName))
						{
							try
							{
								presetSerializer = Win.PresetSerializer.FromXml(file.FullName);
								// Include the target type name comparison too.
								if (presetSerializer.PresetType == requestedPresetType &&
									0 == string.Compare(presetSerializer.TargetTypeName, requestedTargetTypeName, true))
									presetInfos.Add(new PresetInfo(file, presetSerializer.PresetName, presetSerializer.PresetDescription, presetSerializer.PresetType));
							}
							catch {}
						}
					}
				}
			}
			presetInfos.TrimToSize();

			return presetInfos;
		}

		

		//*******************************************************************
		public DirectoryInfo GetPresetsFolderForType(string targetTypeName, PresetsPlatform presetsPlatform, bool isCustom)
		{
			// Builds root\Win|Web\<targetTypeName>\Standard|Custom. For example, Win, "UltraGrid"
			// and isCustom gives root\Win\UltraGrid\Custom. Any platform value other than Win maps
			// to Web.
			if (targetTypeName.Length == 0)
				return null;

			DirectoryInfo platformSubFolder = (presetsPlatform == PresetsPlatform.Win ? this.WinPresetsFolder : this.WebPresetsFolder);
			if (platformSubFolder == null)
				return null;

			string folder = platformSubFolder.FullName + @"\" + targetTypeName;

			if (isCustom)
				folder += (@"\" + PresetsManager.FOLDER_CUSTOM);
			else
				folder += (@"\" + PresetsManager.FOLDER_STANDARD);

			// Unlike the root and platform folders, this result is not cached. Every call checks
			// the disk and creates the folder if needed, and CreateDirectory returns the new
			// DirectoryInfo.
			if (Directory.Exists(folder))
				return new DirectoryInfo(folder);
			else
				return Directory.CreateDirectory(folder);
		}
		//*******************************************************************
		public PresetFolderInfo[] GetUserDefinedPresetsFolders(string registryKey, 
			bool onlyIncludeActiveFolders, bool onlyIncludeValidFolders, bool removeRegValueForIncludedFolders)
		{
			RegistryKey presetsUserOptionsRegKey = null;
			try
			{
				// The registry path is relative to the current-user hive and is created if
				// missing. It returns null only when the key cannot be obtained.
				presetsUserOptionsRegKey = Registry.CurrentUser.CreateSubKey(registryKey);

				if (presetsUserOptionsRegKey != null)
				{
					string[] valueNames = presetsUserOptionsRegKey.GetValueNames();
					// The array is sized to all value names, not just the matches. Unused slots at
					// the end stay null, and the count of filled slots is not returned.
					PresetFolderInfo[] presetFolderInfos = new PresetFolderInfo[valueNames.Length];
					int k = 0;
					foreach(string valueName in valueNames)
                    {
                        const int prefixLength = 2; // Length of the '0,' or '1,' prefix.
						// The value name must start with FOLDER in any letter case, such as
						// "Folder1" or "folderX". Other values in the key, such as the search
						// options, are ignored.
						if (valueName.Length > 0 && valueName.ToUpper().IndexOf("FOLDER") == 0)
						{
							object regVal = presetsUserOptionsRegKey.GetValue(valueName);

							// The presets folder string is in the format '0,c:/foo' or '1,c:/foo'
							// where 1 or 0 are for whether the folder should be included in the
							// path or not.
							if (regVal is string && ((string)regVal).Length > prefixLength)
							{
								string folder = (string)regVal;
								bool isActive = false;
								// A prefix other than "0," or "1," skips the value under every
								// flag combination.
								if (folder.Substring(0, prefixLength) == "0,")
									isActive = false;
								else if (folder.Substring(0, prefixLength) == "1,")
									isActive = true;
								else
									continue;

								// For example, with onlyIncludeActiveFolders a value "0," plus a
								// path is dropped, while "1," plus a path passes on to the
								// existence check.
								if (!onlyIncludeActiveFolders || (onlyIncludeActiveFolders && (isActive != false)))
								{
									if (!onlyIncludeValidFolders || (onlyIncludeValidFolders && Directory.Exists(folder.Substring(prefixLength))))
									{
										presetFolderInfos[k] = new PresetFolderInfo(new DirectoryInfo(folder.Substring(prefixLength)), isActive);
										k++;

										if (removeRegValueForIncludedFolders)
											presetsUserOptionsRegKey.DeleteValue(valueName, true);
									}
								}
							}


						}
					}

					return presetFolderInfos;
				}
				else
					return null;
			}
			finally
			{
				if (presetsUserOptionsRegKey != null)
					presetsUserOptionsRegKey.Close();
			}
		}
		//*******************************************************************
		public bool IsPresetInStandardFolder(PresetInfo presetInfo, PresetsPlatform presetsPlatform, string targetTypeName)
		{
			// A null preset or a preset without a file, such as the default entry, is never
			// considered to be in the standard folder.
			if (presetInfo == null || presetInfo.FileInfo == null)
				return false;
			else
			{
				// This call creates the Standard folder if it is missing.
				string standardFolder = GetPresetsFolderForType(targetTypeName, presetsPlatform, false).FullName;
				// The comparison is case-sensitive, so paths that differ only in letter case count
				// as different folders.
				return 0 == string.Compare(presetInfo.FileInfo.DirectoryName, standardFolder);
			}
		}
		//*******************************************************************
		public static bool IsPresetNameValid(string presetName)
		{
			// Null counts as valid, and so does an empty string, because no characters are found
			// in it.
			if (presetName == null)
				return true;

			string invalidCharacters = INVALID_PRESETNAME_CHARACTERS;
			// Stops at the first forbidden character. For example, "My:Preset" returns false at
			// ':'.
			for (int i = 0; i < invalidCharacters.Length; i++)
				if (presetName.IndexOf(invalidCharacters[i]) > -1)
					return false;

			return true;
		}
		//*******************************************************************
		public PresetInfo SavePreset(Win.ISupportPresets targetControl, Win.PresetType presetType, DirectoryInfo presetsFolder, string presetName, string presetDescription,
									 PresetsFileExistsOption fileExistsOption, PresetsFileExistsOption readOnlyFileExistsOption,
									 PresetsFileReadOnlyOption readOnlyOption, bool displaySuccessfulMessage)
		{
			// The name is trimmed, and ".xml" is added unless the name already ends with it in any
			// letter case. For example, " Blue " becomes <folder>\Blue.xml, while "Blue.XML" is
			// kept as is.
			string fullPath = presetsFolder.FullName + @"\" + presetName.Trim();
			if (!fullPath.ToUpper().EndsWith(".XML"))
				fullPath += ".xml";

			bool fileExists = false,
				 fileIsReadOnly = false;

			// Check to see if the file already exists and if it is set as read-only.
			// If so, prompt to overwrite, depending on what options have been chosen.
			if (File.Exists(fullPath))
			{
				fileExists = true;
				// This is read before any delete, so the later read-only step can still match the
				// attribute of the file being replaced.
				fileIsReadOnly = 	(File.GetAttributes(fullPath) & FileAttributes.ReadOnly) == FileAttributes.ReadOnly;

				// A read-only file is handled by its own option. Options other than Prompt and
				// Overwrite return null without writing anything.
				PresetsFileExistsOption fileExistsOptionToUse =  fileIsReadOnly ? readOnlyFileExistsOption : fileExistsOption;

				if (fileExistsOptionToUse == PresetsFileExistsOption.Prompt)
				{
					string msg = string.Empty;

					if (fileIsReadOnly)
						msg = Infragistics.Shared.SR.GetString("PresetsOptions_DuplicatePresetError_Text_ReadOnly", presetName.Trim());
					else
						msg = Infragistics.Shared.SR.GetString("PresetsOptions_DuplicatePresetError_Text", presetName.Trim());

					// The default button is No. Choosing No returns null, and choosing Yes deletes
					// the old file before saving.
					DialogResult result = MessageBox.Show(msg, 
						Infragistics.Shared.SR.GetString("PresetsOptions_DuplicatePresetError"), 
						MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button2);

					if (result == DialogResult.No)
						return null;

					// Delete the file if it exists.
					this.DeleteFile(fullPath);
				}
				else if (fileExistsOptionToUse == PresetsFileExistsOption.Overwrite)
					// Delete the file if it exists.
					this.DeleteFile(fullPath);
				else
					return null;
			}

			// Create the preset serializer for the selected target type.
			Win.PresetSerializer presetSerializer = Win.PresetSerializer.FromObject(targetControl, presetType);
			// FromObject is called outside the try below, so its exceptions reach the caller
			// instead of the error message box.
			presetSerializer.PresetDescription = presetDescription;
			presetSerializer.PresetName = presetName.Trim();

			try
			{
				// Issue the call to save.
				presetSerializer.SaveAsXml(fullPath, targetControl);

				// The success message is shown before the attributes are set. If setting them then
				// throws, the user sees the success message followed by an error message.
				if (displaySuccessfulMessage)
				{
					string msg = Infragistics.Shared.SR.GetString("PresetsOptions_PresetSavedText", presetName.Trim());
					MessageBox.Show(msg, Infragistics.Shared.SR.GetString("PresetsOptions_PresetSavedCaption"), MessageBoxButtons.OK, MessageBoxIcon.Information);
				}

				// Apply the read-only attribute option.
				if (readOnlyOption == PresetsFileReadOnlyOption.MatchReadOnlyAttributeOfExistingFileElseNotReadOnly && fileExists == true && fileIsReadOnly == true ||
					readOnlyOption == PresetsFileReadOnlyOption.MatchReadOnlyAttributeOfExistingFileElseReadOnly && fileExists == true && fileIsReadOnly == true ||
					readOnlyOption == PresetsFileReadOnlyOption.MatchReadOnlyAttributeOfExistingFileElseReadOnly && fileExists == false ||
					readOnlyOption == PresetsFileReadOnlyOption.ReadOnly)
					File.SetAttributes(fullPath, File.GetAttributes(fullPath) | FileAttributes.ReadOnly);
				else
					File.SetAttributes(fullPath, File.GetAttributes(fullPath) & ~FileAttributes.ReadOnly);

				// The returned entry carries the trimmed name, so it matches what was written into
				// the preset.
				return new PresetInfo(new FileInfo(fullPath), presetName.Trim(), presetDescription, presetType);
			}
			catch (Exception ex)
			{
				// Any failure while writing, showing the message or setting attributes ends here.
				// The caller gets null, as it does for a declined overwrite.
				string msg = Infragistics.Shared.SR.GetString("PresetsOptions_PresetSaveErrorText", ex.Message);
				MessageBox.Show(msg, Infragistics.Shared.SR.GetString("PresetsOptions_PresetSaveErrorCaption"), MessageBoxButtons.OK, MessageBoxIcon.Error);

				return null;
			}
		}
		//*******************************************************************
		public void SetCustomFolderSearchOption(bool shouldSearch)
		{
			RegistryKey presetsUserOptionsRegKey = null;
			try
			{
				// Creates the options key if missing. The bool is stored as a string that
				// GetCustomFolderSearchOption parses back.
				presetsUserOptionsRegKey = Registry.CurrentUser.CreateSubKey(REGKEY_PRESETS_USEROPTIONS);
				if (presetsUserOptionsRegKey != null)
					presetsUserOptionsRegKey.SetValue(PresetsManager.REGVAL_CUSTOM_FOLDER_SEARCH_OPTION, shouldSearch);
			}
			finally
			{
				if (presetsUserOptionsRegKey != null)
					presetsUserOptionsRegKey.Close();
			}
		}

		//*******************************************************************
		public void SetStandardFolderSearchOption(bool shouldSearch)
		{
			RegistryKey presetsUserOptionsRegKey = null;
			try
			{
				// Same as SetCustomFolderSearchOption, but writes the standard-folder value.
				presetsUserOptionsRegKey = Registry.CurrentUser.CreateSubKey(REGKEY_PRESETS_USEROPTIONS);
				if (presetsUserOptionsRegKey != null)
					presetsUserOptionsRegKey.SetValue(PresetsManager.REGVAL_STANDARD_FOLDER_SEARCH_OPTION, shouldSearch);
			}
			finally
			{
				if (presetsUserOptionsRegKey != null)
					presetsUserOptionsRegKey.Close();
			}
		}
	}

	/// <summary>
	/// Class for encapsulating preset information.
	/// </summary>
	public class PresetInfo
	{
		private FileInfo fileInfo = null;
		private string name = string.Empty;
		private string description = string.Empty;
		/// <summary>
		/// A -1 cast is used as the initial value. The only constructor always assigns the field,
		/// so that value is never read.
		/// </summary>
		private Infragistics.Win.PresetType presetType = (Infragistics.Win.PresetType)(-1);

		//*******************************************************************
		internal PresetInfo(FileInfo fileInfo, string name, string description, Infragistics.Win.PresetType presetType)
		{
			this.fileInfo = fileInfo;
			this.name = name;
			this.description = description;
			this.presetType = presetType;
		}

		//*******************************************************************
		public FileInfo FileInfo					{ get { return this.fileInfo; } }
		//*******************************************************************
		public string Description					{ get { return this.description; } }
		//*******************************************************************
		public bool IsDefaultPreset					{ get { return this.fileInfo == null; } }
		//*******************************************************************
		public string Name							{ get { return this.name; } }
		//*******************************************************************
		public Infragistics.Win.PresetType PresetType	{ get { return this.presetType; } }

		//*******************************************************************
		public static PresetInfo GetDefault(Infragistics.Win.PresetType presetType)
		{
			// The default entry has no file. IsDefaultPreset tests for this null FileInfo, and the
			// name and description come from localized resources.
			string name = Infragistics.Shared.SR.GetString("Presets_DefaultItem_Name");
			string descr = Infragistics.Shared.SR.GetString("Presets_DefaultItem_Description");

			return new PresetInfo(null, name, descr, presetType);
		}
	}

	/// <summary>
	/// Class for encapsulating preset folder information.
	/// </summary>
	public class PresetFolderInfo
	{
		
		private DirectoryInfo directoryInfo = null;
		private bool isActive = false;

		//*******************************************************************
		public PresetFolderInfo(DirectoryInfo directoryInfo, bool isActive)
		{
			// When built by GetUserDefinedPresetsFolders, the active flag is true for a "1,"
			// prefix and false for "0,".
			this.directoryInfo = directoryInfo;
			this.isActive = isActive;
		}

		//*******************************************************************
		public DirectoryInfo DirectoryInfo	{ get { return this.directoryInfo; } }
		//*******************************************************************
		public bool IsActive				{ get { return this.isActive; } }
	}

    /// <summary>
    /// Class for the standard Microsoft folder browser.
    /// </summary>
    internal class IGFolderBrowser : System.Windows.Forms.Design.FolderNameEditor
	{
        private System.Windows.Forms.Design.FolderNameEditor.FolderBrowser folderBrowser = null;

		//*******************************************************************
		internal IGFolderBrowser()
		{
			folderBrowser = new System.Windows.Forms.Design.FolderNameEditor.FolderBrowser();
			// Restricts the choice to file-system folders and shows a text box where a path can be
			// typed.
			folderBrowser.Style= System.Windows.Forms.Design.FolderNameEditor.FolderBrowserStyles.RestrictToFilesystem |
											System.Windows.Forms.Design.FolderNameEditor.FolderBrowserStyles.ShowTextBox;
		}
		
		//*******************************************************************
		internal System.Windows.Forms.DialogResult ShowDialog(System.Windows.Forms.IWin32Window window)
		{
			// DirectoryPath holds the chosen folder after this returns OK.
			return folderBrowser.ShowDialog(window);
		}
		
		//*******************************************************************
		internal string Description
		{
			get{return folderBrowser.Description;}
			set{folderBrowser.Description = value;}
		}

		//*******************************************************************
		internal string DirectoryPath { get { return folderBrowser.DirectoryPath;} }
	}
}
