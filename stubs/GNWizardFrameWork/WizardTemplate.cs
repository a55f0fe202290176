// Stand-in for the GNWizardFrameWork wizard control, written from EltaRia.WindowsUI's PracticeWizardForm and its
// designer: a header with the shown page's captions and banner image, the shown page, and a bar of
// Back, Next, Cancel and Finish buttons. Back and Next move between the pages; Next raises OnMoveNext
// with the page moved to, once it is shown; Cancel and Finish raise CancelClick and FinishClick.
using System;
using System.Collections.ObjectModel;
using System.Drawing;
using System.Windows.Forms;

namespace GNWizardFrameWork
{
    /// <summary>A wizard of pages with Back, Next, Cancel and Finish buttons.</summary>
    /// <remarks>A panel, not a container control: Mono raises Leave on the focused control of a
    /// nested container each time the form is activated again, after a message box for one.</remarks>
    public class WizardTemplate : Panel
    {
        public delegate void OnMoveNextEventHandler(WizardPage NextWizPanel);
        public delegate void CancelClickEventHandler();
        public delegate void FinishClickEventHandler();

        public event OnMoveNextEventHandler OnMoveNext;
        public event CancelClickEventHandler CancelClick;
        public event FinishClickEventHandler FinishClick;

        private const int HeaderHeight = 56;
        private const int ButtonBarHeight = 40;

        private readonly WizardPageCollection _pages;
        private readonly Button _backButton = new Button();
        private readonly Button _nextButton = new Button();
        private readonly Button _cancelButton = new Button();
        private readonly Button _finishButton = new Button();
        private int _currentIndex = -1;

        public WizardTemplate()
        {
            _pages = new WizardPageCollection(this);
            SetButton(_backButton, "< &Back", delegate { MoveTo(_currentIndex - 1); });
            SetButton(_nextButton, "&Next >", delegate { MoveNext(); });
            SetButton(_cancelButton, "Cancel", delegate { if (CancelClick != null) CancelClick(); });
            SetButton(_finishButton, "&Finish", delegate { if (FinishClick != null) FinishClick(); });
            SetStyle(ControlStyles.ResizeRedraw | ControlStyles.OptimizedDoubleBuffer, true);
            UpdateButtons();
        }

        private void SetButton(Button button, string text, EventHandler click)
        {
            button.Text = text;
            button.Size = new Size(75, 23);
            button.Click += click;
            Controls.Add(button);
        }

        /// <summary>The wizard's pages, in the order Next moves through them.</summary>
        public WizardPageCollection Pages
        {
            get { return _pages; }
        }

        /// <summary>The image drawn at the right of the header, or null.</summary>
        public Image BannerImage { get; set; }

        /// <summary>The index of the page shown; setting it shows that page.</summary>
        public int StartItemIndex
        {
            get { return _currentIndex; }
            set { MoveTo(value); }
        }

        /// <summary>The page shown, or null.</summary>
        private WizardPage CurrentPage
        {
            get { return _currentIndex >= 0 && _currentIndex < _pages.Count ? _pages[_currentIndex] : null; }
        }

        private void MoveNext()
        {
            if (_currentIndex + 1 >= _pages.Count)
                return;
            MoveTo(_currentIndex + 1);
            if (OnMoveNext != null)
                OnMoveNext(_pages[_currentIndex]);
        }

        private void MoveTo(int index)
        {
            if (index < 0 || index >= _pages.Count)
                return;
            _currentIndex = index;
            for (int i = 0; i < _pages.Count; i++)
                _pages[i].Visible = i == index;
            PerformLayout();
            UpdateButtons();
            Invalidate();
        }

        internal void PageAdded(WizardPage page)
        {
            page.SettingsChanged += Page_SettingsChanged;
            page.Visible = _pages.IndexOf(page) == _currentIndex;
            if (!Controls.Contains(page))
                Controls.Add(page);
            UpdateButtons();
        }

        internal void PageRemoved(WizardPage page)
        {
            page.SettingsChanged -= Page_SettingsChanged;
            UpdateButtons();
        }

        private void Page_SettingsChanged(object sender, EventArgs e)
        {
            if (sender == CurrentPage)
            {
                UpdateButtons();
                Invalidate(new Rectangle(0, 0, Width, HeaderHeight));
            }
        }

        private void UpdateButtons()
        {
            WizardPage page = CurrentPage;
            _backButton.Visible = page != null && page.HasPreviousButton && _currentIndex > 0;
            _nextButton.Visible = page != null && page.HasNextButton && _currentIndex + 1 < _pages.Count;
            _cancelButton.Visible = page != null && page.HasCancelButton;
            _finishButton.Visible = page != null && page.HasFinishButton;
        }

        protected override void OnLayout(LayoutEventArgs e)
        {
            base.OnLayout(e);
            Rectangle body = new Rectangle(0, HeaderHeight, ClientSize.Width, Math.Max(0, ClientSize.Height - HeaderHeight - ButtonBarHeight));
            foreach (WizardPage page in _pages)
                page.Bounds = body;
            int top = ClientSize.Height - ButtonBarHeight + (ButtonBarHeight - 23) / 2;
            int right = ClientSize.Width - 10;
            foreach (Button button in new Button[] { _cancelButton, _finishButton, _nextButton, _backButton })
            {
                button.Location = new Point(right - button.Width, top);
                right -= button.Width + 6;
            }
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            Graphics g = e.Graphics;
            g.FillRectangle(SystemBrushes.Window, 0, 0, ClientSize.Width, HeaderHeight);
            g.DrawLine(SystemPens.ControlDark, 0, HeaderHeight - 1, ClientSize.Width, HeaderHeight - 1);
            g.DrawLine(SystemPens.ControlDark, 0, ClientSize.Height - ButtonBarHeight, ClientSize.Width, ClientSize.Height - ButtonBarHeight);
            if (BannerImage != null)
                g.DrawImage(BannerImage, ClientSize.Width - BannerImage.Width - 4, (HeaderHeight - BannerImage.Height) / 2);
            WizardPage page = CurrentPage;
            if (page == null)
                return;
            using (Font bold = new Font(Font, FontStyle.Bold))
                TextRenderer.DrawText(g, page.HeaderCaption, bold, new Point(12, 10), SystemColors.WindowText);
            TextRenderer.DrawText(g, page.SubHeaderCaption, Font, new Point(24, 30), SystemColors.WindowText);
        }
    }

    /// <summary>The pages of a <see cref="WizardTemplate"/>.</summary>
    public class WizardPageCollection : Collection<WizardPage>
    {
        private readonly WizardTemplate _owner;

        internal WizardPageCollection(WizardTemplate owner)
        {
            _owner = owner;
        }

        protected override void InsertItem(int index, WizardPage item)
        {
            base.InsertItem(index, item);
            _owner.PageAdded(item);
        }

        protected override void RemoveItem(int index)
        {
            WizardPage page = this[index];
            base.RemoveItem(index);
            _owner.PageRemoved(page);
        }
    }
}
