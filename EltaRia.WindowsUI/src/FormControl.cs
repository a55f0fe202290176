/*
 * Turns off every non-label control inside group boxes that sit directly on the form, or directly
 * on a tab page of a tab control placed directly on the form; nothing is ever re-enabled here.
 */
using System.Windows.Forms;
using EltaRia.BusinessLayer;
using EltaRia.Settings;
using Csla; 

namespace EltaRia.WindowsUI
{
    public class FormControl
    {
        #region Public Methods
        /// <summary>
        /// Only these fixed levels are walked, so group boxes inside panels, or nested inside other
        /// group boxes, are left untouched.
        /// </summary>
        public static void DisableGroupBoxControls(Form form)
        {
            foreach (Control c in form.Controls)
            {
                // Exact type comparison means subclasses of GroupBox, TabControl or TabPage are
                // skipped entirely.
                if (c.GetType() == typeof(GroupBox))
                {
                    foreach (Control child in c.Controls)
                    {
                        if (child.GetType() != typeof(Label))                           
                            child.Enabled = false;
                    }
                }
                if (c.GetType() == typeof(TabControl))
                {
                    foreach (Control tabPage in c.Controls)
                    {
                        if (tabPage.GetType() == typeof(TabPage))
                        {
                            foreach (Control pageChild in tabPage.Controls)
                            {
                                if (pageChild.GetType() == typeof(GroupBox))
                                {
                                    foreach (Control groupChild in pageChild.Controls)
                                    {
                                        // A control derived from Label is not equal to Label here,
                                        // so it gets disabled.
                                        if (groupChild.GetType() != typeof(Label))
                                            groupChild.Enabled = false;
                                    }
                                }
                            }
                        }
                    }
                }
            }
        }
        #endregion
    }
}
