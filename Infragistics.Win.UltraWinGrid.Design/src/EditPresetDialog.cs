// Written for this build: the designer's dialog that names and describes a preset, which the first commit
// names and does not hold. A new preset saves the designed grid's settings of its type to the custom
// presets folder; an existing one is saved again under the new name and description with its settings.
using System;
using System.IO;
using System.Windows.Forms;

namespace Infragistics.Win.UltraWinGrid.Design
{
	internal class EditPresetDialog : Form
	{
		/// <summary>
		/// May be null; the constructor checks for that before filling the text boxes.
		/// </summary>
		private readonly PresetInfo presetInfo;
		private readonly bool isNew;
		private readonly UltraGridDesignerDialog designerDialog;
		private readonly PresetsPlatform presetsPlatform;
		private readonly TextBox txtName = new TextBox();
		private readonly TextBox txtDescription = new TextBox();
		/// <summary>
		/// Set only by a save in cmdOK_Click and left null on cancel or a rejected name, which is
		/// what PresetUpdatedAndSaved and LastPresetEdited report.
		/// </summary>
		private PresetInfo lastPresetEdited;

		internal EditPresetDialog(PresetInfo presetInfo, bool isNew, string userDefinedFoldersRegKey, UltraGridDesignerDialog designerDialog, PresetsPlatform presetsPlatform)
		{
			this.presetInfo = presetInfo;
			this.isNew = isNew;
			this.designerDialog = designerDialog;
			this.presetsPlatform = presetsPlatform;
			// Builds the whole form in code: a two-column table of labels and text boxes above a
			// row of buttons, with a title chosen by isNew.
			this.Text = Shared.SR.GetString(isNew ? "EditPreset_TitleNew" : "EditPreset_Title");
			this.FormBorderStyle = FormBorderStyle.FixedDialog;
			this.StartPosition = FormStartPosition.CenterParent;
			this.MinimizeBox = this.MaximizeBox = this.ShowInTaskbar = false;
			this.ClientSize = new System.Drawing.Size(420, 210);
			TableLayoutPanel fields = new TableLayoutPanel();
			fields.Dock = DockStyle.Fill;
			fields.ColumnCount = 2;
			fields.Padding = new Padding(8);
			Label lblName = new Label();
			lblName.Text = Shared.SR.GetString("EditPreset_Name");
			Label lblDescription = new Label();
			lblDescription.Text = Shared.SR.GetString("EditPreset_Description");
			this.txtName.Dock = this.txtDescription.Dock = DockStyle.Fill;
			this.txtDescription.Multiline = true;
			this.txtDescription.Height = 90;
			this.txtName.Text = presetInfo == null ? string.Empty : presetInfo.Name;
			this.txtDescription.Text = presetInfo == null ? string.Empty : presetInfo.Description;
			fields.Controls.Add(lblName, 0, 0);
			fields.Controls.Add(this.txtName, 1, 0);
			fields.Controls.Add(lblDescription, 0, 1);
			fields.Controls.Add(this.txtDescription, 1, 1);
			FlowLayoutPanel buttons = new FlowLayoutPanel();
			buttons.Dock = DockStyle.Bottom;
			buttons.FlowDirection = FlowDirection.RightToLeft;
			buttons.Height = 34;
			Button cmdCancel = new Button();
			cmdCancel.Text = Shared.SR.GetString("EditPreset_BtnCancel");
			cmdCancel.DialogResult = DialogResult.Cancel;
			Button cmdOK = new Button();
			cmdOK.Text = Shared.SR.GetString("EditPreset_BtnOK");
			cmdOK.Click += new EventHandler(this.cmdOK_Click);
			// With RightToLeft flow the first button added sits at the far right, so Cancel ends
			// up to the right of OK.
			buttons.Controls.Add(cmdCancel);
			buttons.Controls.Add(cmdOK);
			// Enter runs cmdOK_Click; Esc presses Cancel, whose DialogResult closes the dialog
			// without saving.
			this.AcceptButton = cmdOK;
			this.CancelButton = cmdCancel;
			// WinForms docks later-added controls first, so the button row claims its bottom strip
			// before the Fill table takes the rest.
			this.Controls.Add(fields);
			this.Controls.Add(buttons);
		}

		/// <summary>Whether OK saved the preset.</summary>
		internal bool PresetUpdatedAndSaved { get { return this.lastPresetEdited != null; } }

		/// <summary>The preset as saved, or null.</summary>
		internal PresetInfo LastPresetEdited { get { return this.lastPresetEdited; } }

		private void cmdOK_Click(object sender, EventArgs e)
		{
			// The trimmed name is both checked and used as the file name; for example, "  Blue  "
			// becomes "Blue" and, on a rename, Blue.xml.
			string name = this.txtName.Text.Trim();
			// A rejected name shows a warning that lists the disallowed characters and keeps the
			// dialog open for another try.
			if (name.Length == 0 || !PresetsManager.IsPresetNameValid(name))
			{
				MessageBox.Show(this, Shared.SR.GetString("EditPreset_InvalidCharactersError", PresetsManager.INVALID_PRESETNAME_CHARACTERS),
					Shared.SR.GetString("EditPreset_SaveErrorCaption"), MessageBoxButtons.OK, MessageBoxIcon.Warning);
				return;
			}
			PresetsManager presetsManager = new PresetsManager();
			ISupportPresets grid = this.designerDialog.GridBeingDesigned as ISupportPresets;
			// A new preset, or one with no file behind it, is saved from the designed grid's
			// current settings; otherwise the existing file is rewritten.
			if (this.isNew || this.presetInfo.FileInfo == null)
			{
				// A grid that is not ISupportPresets leaves folder null, so the save is refused
				// with a warning.
				DirectoryInfo folder = grid == null ? null : presetsManager.GetPresetsFolderForType(grid.GetPresetTargetTypeName(), this.presetsPlatform, true);
				if (folder == null)
				{
					MessageBox.Show(this, Shared.SR.GetString("EditPreset_SaveErrorText_NoFolder"), Shared.SR.GetString("EditPreset_SaveErrorCaption"),
						MessageBoxButtons.OK, MessageBoxIcon.Warning);
					return;
				}
				// Whatever SavePreset returns is kept; a null result leaves the dialog open below.
				this.lastPresetEdited = presetsManager.SavePreset(grid, this.presetInfo.PresetType, folder, name, this.txtDescription.Text,
					PresetsFileExistsOption.Prompt, PresetsFileExistsOption.Prompt, PresetsFileReadOnlyOption.No, false);
			}
			else
			{
				FileInfo oldFile = this.presetInfo.FileInfo;
				// On a rename, the stored settings are read back from the old file, so only the
				// name and description change.
				PresetSerializer preset = PresetSerializer.FromXml(oldFile.FullName);
				preset.PresetName = name;
				preset.PresetDescription = this.txtDescription.Text;
				// The new file goes in the old file's folder; for example, Old.xml renamed to New
				// is written as New.xml beside it.
				string path = Path.Combine(oldFile.DirectoryName, name + ".xml");
				preset.SaveAsXml(path, null);
				// The old file is deleted only after the new one is written, and only when the two
				// paths differ ignoring case, so a change such as blue to Blue keeps the one file.
				if (!string.Equals(path, oldFile.FullName, StringComparison.OrdinalIgnoreCase))
					oldFile.Delete();
				this.lastPresetEdited = new PresetInfo(new FileInfo(path), name, this.txtDescription.Text, preset.PresetType);
			}
			// Setting DialogResult closes the modal dialog with OK; each earlier return leaves it
			// open.
			if (this.lastPresetEdited != null)
				this.DialogResult = DialogResult.OK;
		}
	}
}
