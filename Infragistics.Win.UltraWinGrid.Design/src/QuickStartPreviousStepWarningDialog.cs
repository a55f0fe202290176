// Written for this build: the quick start's warning before going back a step, which the first commit
// names and does not hold. Yes goes back (dropping the step's changes), No stays; the check box turns the
// warning off.
using System;
using System.Windows.Forms;

namespace Infragistics.Win.UltraWinGrid.Design
{
	internal class QuickStartPreviousStepWarningDialog : PromptDialog
	{
		internal QuickStartPreviousStepWarningDialog()
			: base(Shared.SR.GetString("QuickStartPreviousStepWarning_Title"), Shared.SR.GetString("QuickStartPreviousStepWarning_Instruction"),
				Shared.SR.GetString("QuickStartPreviousStepWarning_SuppressPrompt"))
		{
			this.AddButton(Shared.SR.GetString("QuickStartPreviousStepWarning_BtnYes"), DialogResult.Yes);
			this.AddButton(Shared.SR.GetString("QuickStartPreviousStepWarning_BtnNo"), DialogResult.No);
		}
	}

	/// <summary>A question with answer buttons and a box to stop asking it.</summary>
	internal class PromptDialog : Form
	{
		private readonly CheckBox chSuppressPrompt = new CheckBox();
		private readonly FlowLayoutPanel buttons = new FlowLayoutPanel();

		internal PromptDialog(string title, string instruction, string suppressText)
		{
			this.Text = title;
			this.FormBorderStyle = FormBorderStyle.FixedDialog;
			this.StartPosition = FormStartPosition.CenterParent;
			this.MinimizeBox = this.MaximizeBox = this.ShowInTaskbar = false;
			this.ClientSize = new System.Drawing.Size(400, 140);
			Label label = new Label();
			label.Text = instruction;
			label.Dock = DockStyle.Fill;
			label.Padding = new Padding(8);
			this.chSuppressPrompt.Text = suppressText;
			this.chSuppressPrompt.Dock = DockStyle.Bottom;
			this.chSuppressPrompt.Padding = new Padding(8, 0, 0, 0);
			this.buttons.Dock = DockStyle.Bottom;
			this.buttons.FlowDirection = FlowDirection.RightToLeft;
			this.buttons.Height = 34;
			this.Controls.Add(label);
			this.Controls.Add(this.chSuppressPrompt);
			this.Controls.Add(this.buttons);
		}

		/// <summary>Whether the user asked not to be asked again.</summary>
		internal bool SuppressPrompt { get { return this.chSuppressPrompt.Checked; } }

		protected void AddButton(string text, DialogResult result)
		{
			Button button = new Button();
			button.Text = text;
			button.DialogResult = result;
			this.buttons.Controls.Add(button);
			if (this.AcceptButton == null)
				this.AcceptButton = button;
			else
				this.CancelButton = button;
		}
	}
}
