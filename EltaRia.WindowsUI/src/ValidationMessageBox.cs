/*
 * Shows broken validation rules, from a collection or one string, as a heading plus one line per
 * rule in an OK message box captioned from resources.
 */
using System.Windows.Forms;
using Csla.Validation;
using EltaRia.WindowsUI.Properties;

namespace EltaRia.WindowsUI
{
    public class ValidationMessageBox
    {
        /// <summary>
        /// Private constructor leaves only the static Show methods.
        /// </summary>
        private ValidationMessageBox()
        {
        }

        public static void Show(BrokenRulesCollection brokenRules)
        {
            string message = string.Empty;

            message = "Validation failed for the following items:\r\n\r\n";

            // Each rule's Description gets its own line; an empty collection shows only the
            // heading.
            foreach (BrokenRule br in brokenRules)
            {
                message += string.Format("{0}\r\n", br.Description);
            }

            MessageBox.Show(message, Resources.MessageBoxHeader, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
        }

        public static void Show(string validationRule)
        {
            string message = string.Empty;

            message = "Validation failed for the following items:\r\n\r\n";

            message += string.Format("{0}\r\n", validationRule);

            MessageBox.Show(message, Resources.MessageBoxHeader, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
        }
    }
}
