// Stand-in for the GvS.Controls HTML text box, written from EltaRia.WindowsUI's EmailForm and AttachFilesForm. There is
// no HTML renderer here: the box edits the HTML itself, and its toolbar wraps the selected text in
// formatting tags (bold, italic, underline, the chosen font; lists too in the full toolbar). Text that
// matches one of the IllegalPatterns is taken out of the HTML as it is set and read.
using System;
using System.ComponentModel;
using System.Text.RegularExpressions;
using System.Windows.Forms;

namespace GvS.Controls
{
    /// <summary>The tools the toolbar of an <see cref="HtmlTextbox"/> offers.</summary>
    public enum ToolbarStyles
    {
        Default,
        CustomFull
    }

    /// <summary>An editable text box that holds HTML, with a formatting toolbar.</summary>
    public class HtmlTextbox : UserControl
    {
        private readonly ToolStrip _toolbar = new ToolStrip();
        private readonly ToolStripComboBox _fontBox = new ToolStripComboBox();
        private readonly ToolStripItem[] _fullTools;
        private readonly TextBox _textBox = new TextBox();
        private string[] _fonts = new string[0];
        private string[] _illegalPatterns = new string[0];
        private ToolbarStyles _toolbarStyle;

        public HtmlTextbox()
        {
            _textBox.Multiline = true;
            _textBox.AcceptsReturn = true;
            _textBox.AcceptsTab = true;
            _textBox.ScrollBars = ScrollBars.Vertical;
            _textBox.WordWrap = true;
            _textBox.Dock = DockStyle.Fill;

            _toolbar.GripStyle = ToolStripGripStyle.Hidden;
            _toolbar.Dock = DockStyle.Top;
            _fontBox.DropDownStyle = ComboBoxStyle.DropDownList;
            _fontBox.ToolTipText = "Font";
            _fontBox.SelectedIndexChanged += delegate
            {
                if (_fontBox.SelectedItem != null)
                    WrapSelection("<span style=\"font-family: " + _fontBox.SelectedItem + "\">", "</span>");
            };
            _toolbar.Items.Add(_fontBox);
            _toolbar.Items.Add(Tool("B", "Bold", "<b>", "</b>"));
            _toolbar.Items.Add(Tool("I", "Italic", "<i>", "</i>"));
            _toolbar.Items.Add(Tool("U", "Underline", "<u>", "</u>"));
            _fullTools = new ToolStripItem[]
            {
                new ToolStripSeparator(),
                Tool("\u2022", "Bulleted list", "<ul>\r\n<li>", "</li>\r\n</ul>"),
                Tool("1.", "Numbered list", "<ol>\r\n<li>", "</li>\r\n</ol>")
            };
            _toolbar.Items.AddRange(_fullTools);
            ToolbarStyle = ToolbarStyles.Default;

            Controls.Add(_textBox);
            Controls.Add(_toolbar);
        }

        private ToolStripButton Tool(string text, string toolTip, string openTag, string closeTag)
        {
            ToolStripButton button = new ToolStripButton(text);
            button.ToolTipText = toolTip;
            button.Click += delegate { WrapSelection(openTag, closeTag); };
            return button;
        }

        private void WrapSelection(string openTag, string closeTag)
        {
            int start = _textBox.SelectionStart;
            string selected = _textBox.SelectedText;
            _textBox.SelectedText = openTag + selected + closeTag;
            _textBox.Select(start + openTag.Length, selected.Length);
            _textBox.Focus();
        }

        /// <summary>The HTML held, less whatever matches the illegal patterns.</summary>
        [Browsable(true), DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
        public override string Text
        {
            get { return RemoveIllegal(_textBox.Text); }
            set { _textBox.Text = RemoveIllegal(value); }
        }

        /// <summary>The font families offered in the toolbar's font list.</summary>
        public string[] Fonts
        {
            get { return _fonts; }
            set
            {
                _fonts = value ?? new string[0];
                _fontBox.Items.Clear();
                _fontBox.Items.AddRange(_fonts);
            }
        }

        /// <summary>Regular expressions (case ignored) for HTML that is not allowed in the text.</summary>
        public string[] IllegalPatterns
        {
            get { return _illegalPatterns; }
            set { _illegalPatterns = value ?? new string[0]; }
        }

        /// <summary>Whether the HTML source is shown; with no renderer here, the box shows it either way.</summary>
        public bool ShowHtmlSource { get; set; }

        /// <summary>The tools the toolbar offers: Default has fonts and bold, italic, underline; CustomFull adds lists.</summary>
        public ToolbarStyles ToolbarStyle
        {
            get { return _toolbarStyle; }
            set
            {
                _toolbarStyle = value;
                foreach (ToolStripItem tool in _fullTools)
                    tool.Visible = value == ToolbarStyles.CustomFull;
            }
        }

        private string RemoveIllegal(string html)
        {
            if (html == null)
                return string.Empty;
            foreach (string pattern in _illegalPatterns)
                html = Regex.Replace(html, pattern, string.Empty, RegexOptions.IgnoreCase | RegexOptions.Singleline);
            return html;
        }
    }
}
