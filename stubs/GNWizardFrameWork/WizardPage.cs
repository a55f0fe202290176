// Stand-in for the GNWizardFrameWork wizard control: a wizard page, written from EltaRia.WindowsUI's PracticeWizardForm
// and its designer. The page says which of the wizard's buttons it shows and the captions of the
// wizard's header; the wizard follows changes to these while the page is shown.
using System;
using System.Windows.Forms;

namespace GNWizardFrameWork
{
    /// <summary>How a page is laid out in the wizard.</summary>
    public enum PageStyle
    {
        Standard
    }

    /// <summary>A page of a <see cref="WizardTemplate"/>.</summary>
    public class WizardPage : Panel
    {
        private bool _hasPreviousButton = true;
        private bool _hasNextButton = true;
        private bool _hasCancelButton = true;
        private bool _hasFinishButton;
        private string _headerCaption = string.Empty;
        private string _subHeaderCaption = string.Empty;

        /// <summary>Raised when a button or caption setting changes.</summary>
        internal event EventHandler SettingsChanged;

        public bool HasPreviousButton
        {
            get { return _hasPreviousButton; }
            set { _hasPreviousButton = value; OnSettingsChanged(); }
        }

        public bool HasNextButton
        {
            get { return _hasNextButton; }
            set { _hasNextButton = value; OnSettingsChanged(); }
        }

        public bool HasCancelButton
        {
            get { return _hasCancelButton; }
            set { _hasCancelButton = value; OnSettingsChanged(); }
        }

        public bool HasFinishButton
        {
            get { return _hasFinishButton; }
            set { _hasFinishButton = value; OnSettingsChanged(); }
        }

        public string HeaderCaption
        {
            get { return _headerCaption; }
            set { _headerCaption = value ?? string.Empty; OnSettingsChanged(); }
        }

        public string SubHeaderCaption
        {
            get { return _subHeaderCaption; }
            set { _subHeaderCaption = value ?? string.Empty; OnSettingsChanged(); }
        }

        public PageStyle PageStyle { get; set; }

        private void OnSettingsChanged()
        {
            if (SettingsChanged != null)
                SettingsChanged(this, EventArgs.Empty);
        }
    }
}
