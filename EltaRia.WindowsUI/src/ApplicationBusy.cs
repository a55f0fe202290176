using System;
using System.Windows.Forms;

namespace EltaRia.WindowsUI
{
    /// <summary>
    /// While it lives, shows the wait cursor and the message in the first panel of the main
    /// window's status bar; disposing it puts back the cursor and the text that were there.
    /// </summary>
    public class ApplicationBusy : IDisposable
    {
        private Cursor _cursor;
        private string _statusText;

        public ApplicationBusy(string message)
        {
            _cursor = Cursor.Current;
            Cursor.Current = Cursors.WaitCursor;

            if (MainForm.Instance != null)
            {
                _statusText = MainForm.Instance.StatusBar.Panels[0].Text;
                MainForm.Instance.StatusBar.Panels[0].Text = message;
                MainForm.Instance.StatusBar.Refresh();
            }
        }

        public void Dispose()
        {
            if (MainForm.Instance != null)
            {
                MainForm.Instance.StatusBar.Panels[0].Text = _statusText;
            }

            Cursor.Current = _cursor;
        }
    }
}
