// Stand-in for the Infralution.Licensing licence library: the dialog shown to an unlicensed user, written
// from the calls in 016's License.cs. It offers Continue while the trial runs (and its data is sound),
// Install License and Exit.
using System;
using System.Drawing;
using System.Windows.Forms;

namespace Infralution.Licensing.Forms
{
    /// <summary>The choice made in the evaluation dialog.</summary>
    public enum EvaluationDialogResult
    {
        Exit,
        Continue,
        InstallLicense
    }

    /// <summary>Tells an unlicensed user how much of the trial is left and asks how to go on.</summary>
    public class EvaluationDialog : Form
    {
        private const int TrialDays = 30;

        private readonly EvaluationMonitor _monitor;
        private EvaluationDialogResult _result = EvaluationDialogResult.Exit;
        private readonly Button _continueButton = new Button();
        private readonly Button _installButton = new Button();
        private readonly Button _exitButton = new Button();

        public EvaluationDialog(EvaluationMonitor monitor, string productName)
        {
            _monitor = monitor;
            int daysLeft = TrialDays - monitor.DaysInUse + 1;
            bool trialRunning = !monitor.Invalid && daysLeft > 0;

            Label message = new Label();
            message.Location = new Point(12, 12);
            message.Size = new Size(396, 80);
            if (monitor.Invalid)
                message.Text = string.Format("{0} is not licensed, and its evaluation data is not valid. Install a licence to go on using it.", productName);
            else if (trialRunning)
                message.Text = string.Format("{0} is not licensed. This is day {1} of a {2}-day evaluation; {3} day(s) remain.\n\nYou have used it {4} time(s).",
                    productName, monitor.DaysInUse, TrialDays, daysLeft, monitor.UsageCount);
            else
                message.Text = string.Format("{0} is not licensed, and its {1}-day evaluation has ended. Install a licence to go on using it.", productName, TrialDays);

            SetButton(_continueButton, "&Continue", 12, EvaluationDialogResult.Continue);
            SetButton(_installButton, "&Install License...", 124, EvaluationDialogResult.InstallLicense);
            SetButton(_exitButton, "E&xit", 296, EvaluationDialogResult.Exit);
            _continueButton.Enabled = trialRunning;

            Text = productName + " Evaluation";
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MaximizeBox = false;
            MinimizeBox = false;
            ShowInTaskbar = true;
            StartPosition = FormStartPosition.CenterScreen;
            ClientSize = new Size(420, 140);
            Controls.Add(message);
            AcceptButton = trialRunning ? _continueButton : _installButton;
            CancelButton = _exitButton;
        }

        private void SetButton(Button button, string text, int left, EvaluationDialogResult result)
        {
            button.Text = text;
            button.Bounds = new Rectangle(left, 100, 112, 26);
            button.Click += delegate
            {
                _result = result;
                Close();
            };
            Controls.Add(button);
        }

        /// <summary>Shows the dialog and returns the user's choice; closing the window counts as Exit.</summary>
        public new EvaluationDialogResult ShowDialog()
        {
            _result = EvaluationDialogResult.Exit;
            base.ShowDialog();
            return _result;
        }
    }
}
