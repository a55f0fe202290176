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
        /// MainForm listens for it on each view it adds, to remove and dispose the view.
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
    }
}
