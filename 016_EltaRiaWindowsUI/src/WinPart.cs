using System;
using System.Windows.Forms;

namespace EltaRia.WindowsUI
{
    /// <summary>
    /// The base of the views that MainForm shows in its main panel. Each view names itself through
    /// GetIdValue: the name is its display name (ToString), shown above the view.
    /// </summary>
    public class WinPart : UserControl
    {
        /// <summary>
        /// Raised when the view asks to be closed; MainForm then removes and disposes it.
        /// </summary>
        public event EventHandler CloseWinPart;

        /// <summary>
        /// The view's name.
        /// </summary>
        protected internal virtual object GetIdValue()
        {
            return Name;
        }

        public override string ToString()
        {
            return GetIdValue().ToString();
        }

        /// <summary>
        /// Asks MainForm to close the view.
        /// </summary>
        protected void Close()
        {
            if (CloseWinPart != null) CloseWinPart(this, EventArgs.Empty);
        }
    }
}
