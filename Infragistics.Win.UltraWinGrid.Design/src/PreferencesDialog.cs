// Written for this build: the designer's preferences dialog, which the first commit names and does not
// hold. One check box per preference; OK keeps the choices.
using System;
using System.Windows.Forms;

namespace Infragistics.Win.UltraWinGrid.Design
{
	internal class PreferencesDialog : Form
	{
		private readonly CheckBox chUseDialogTransitionEffects = new CheckBox();
		private readonly CheckBox chShowQuickStartOnNewControlInstance = new CheckBox();
		private readonly CheckBox chShowQuickStartPreviousStepWarning = new CheckBox();
		private readonly CheckBox chShowStartButton = new CheckBox();
		private readonly CheckBox chPromptWhenExitingDirtyPresetsPage = new CheckBox();
		private readonly CheckBox chDisplayNestedBands = new CheckBox();

		internal PreferencesDialog()
		{
			this.Text = Shared.SR.GetString("Preferences_Title");
			this.FormBorderStyle = FormBorderStyle.FixedDialog;
			this.StartPosition = FormStartPosition.CenterParent;
			this.MinimizeBox = this.MaximizeBox = this.ShowInTaskbar = false;
			// The 400 by 230 client size cannot be resized, because FixedDialog is set and the
			// minimize and maximize boxes are turned off.
			this.ClientSize = new System.Drawing.Size(400, 230);
			FlowLayoutPanel options = new FlowLayoutPanel();
			options.Dock = DockStyle.Fill;
			options.FlowDirection = FlowDirection.TopDown;
			options.Padding = new Padding(8);
			// boxes and names are parallel arrays. Index i of names gives the resource key for
			// boxes[i]: for example, index 5 yields "Preferences_DisplayNestedBands" for
			// chDisplayNestedBands. A new preference must be added at the same index in both
			// arrays, or every following label shifts onto the wrong box.
			CheckBox[] boxes = { this.chUseDialogTransitionEffects, this.chShowQuickStartOnNewControlInstance, this.chShowQuickStartPreviousStepWarning,
				this.chShowStartButton, this.chPromptWhenExitingDirtyPresetsPage, this.chDisplayNestedBands };
			string[] names = { "UseDialogTransitionEffects", "ShowQuickStartOnNewControlInstance", "ShowQuickStartPreviousStepWarning",
				"ShowStartButton", "PromptWhenExitingDirtyPresetsPage", "DisplayNestedBands" };
			for (int i = 0; i < boxes.Length; i++)
			{
				boxes[i].Text = Shared.SR.GetString("Preferences_" + names[i]);
				// AutoSize sizes each check box to its localized text, so the top-down flow gives
				// each box its own line at the width its text needs.
				boxes[i].AutoSize = true;
				options.Controls.Add(boxes[i]);
			}
			FlowLayoutPanel buttons = new FlowLayoutPanel();
			buttons.Dock = DockStyle.Bottom;
			// With a right-to-left flow the first control added sits at the right edge, so Cancel
			// ends up rightmost and OK is placed to its left.
			buttons.FlowDirection = FlowDirection.RightToLeft;
			buttons.Height = 34;
			Button cmdCancel = new Button();
			cmdCancel.Text = Shared.SR.GetString("Preferences_BtnCancel");
			// Setting DialogResult on the button makes a click close the modal form with that
			// result, so no click handler is needed.
			cmdCancel.DialogResult = DialogResult.Cancel;
			Button cmdOK = new Button();
			cmdOK.Text = Shared.SR.GetString("Preferences_BtnOK");
			cmdOK.DialogResult = DialogResult.OK;
			buttons.Controls.Add(cmdCancel);
			buttons.Controls.Add(cmdOK);
			// Enter triggers OK and Esc triggers Cancel, which closes the form with the same
			// results as the button clicks.
			this.AcceptButton = cmdOK;
			this.CancelButton = cmdCancel;
			// Docked controls are laid out from the last one added backwards. The bottom button
			// strip therefore takes its 34 pixels first, and the filling options panel gets the
			// rest; reversing these two adds would let the options panel cover the whole client
			// area.
			this.Controls.Add(options);
			this.Controls.Add(buttons);
		}

		/// <summary>
		/// The check boxes are the only storage for these values. A value set before the form is
		/// shown becomes the initial check state, and it can still be read after the form closes.
		/// </summary>
		internal bool UseDialogTransitionEffects { get { return this.chUseDialogTransitionEffects.Checked; } set { this.chUseDialogTransitionEffects.Checked = value; } }
		internal bool ShowQuickStartOnNewControlInstance { get { return this.chShowQuickStartOnNewControlInstance.Checked; } set { this.chShowQuickStartOnNewControlInstance.Checked = value; } }
		internal bool ShowQuickStartPreviousStepWarning { get { return this.chShowQuickStartPreviousStepWarning.Checked; } set { this.chShowQuickStartPreviousStepWarning.Checked = value; } }
		internal bool ShowStartButton { get { return this.chShowStartButton.Checked; } set { this.chShowStartButton.Checked = value; } }
		internal bool PromptWhenExitingDirtyPresetsPage { get { return this.chPromptWhenExitingDirtyPresetsPage.Checked; } set { this.chPromptWhenExitingDirtyPresetsPage.Checked = value; } }
		internal bool DisplayNestedBands { get { return this.chDisplayNestedBands.Checked; } set { this.chDisplayNestedBands.Checked = value; } }
	}
}
