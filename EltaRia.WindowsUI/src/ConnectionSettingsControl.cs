using System;
using System.Windows.Forms;
using Csla;
using EltaRia.BusinessLayer;
using EltaRia.WindowsUI.Properties;

namespace EltaRia.WindowsUI
{
    /// <summary>
    /// The user control that provides the user interface for the database connection settings.
    /// </summary>
    public partial class ConnectionSettingsControl : WinPart
    {
        /// <summary>
        /// The <see cref="EltaRia.BusinessLayer.Practice">practice</see> object that represents the database connection settings.
        /// </summary>
        private Practice _practice;

        /// <summary>
        /// Gets the <see cref="EltaRia.BusinessLayer.Practice">Practice</see> object that represents the database connection settings.
        /// </summary>
        /// <value>The <see cref="EltaRia.BusinessLayer.Practice">Practice</see> instance.</value>
        public Practice Practice
        {
            get { return _practice; }
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="ConnectionSettingsControl"/> class.
        /// </summary>
        public ConnectionSettingsControl()
        {
            this.InitializeComponent();

            try
            {
                // load the practice settings
                _practice = Practice.GetPractice();

                // bind the control
                practiceBindingSource.DataSource = this._practice;
            }
            catch (DataPortalException ex)
            {
                // DataPortalException wraps the real failure; BusinessException is shown instead
                // of the wrapper. If loading fails, _practice stays null and the form stays
                // unbound.
                MessageBox.Show(ex.BusinessException.ToString(), "Data load error", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.ToString(), "Data load error", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
            }
        }

        /// <summary>
        /// Saves the practice details.
        /// </summary>
        /// <param name="rebind">if set to <c>true</c> [rebind].</param>
        private void SavePractice(bool rebind)
        {
            if (this._practice == null)
            {
                return;
            }

            // Stop list-change notifications while the object is swapped, so bound controls don't
            // read the half-saved state; the finally block turns them back on even when the save fails.
            practiceBindingSource.RaiseListChangedEvents = false;

            // clone the practice object
            Practice practice = this._practice.Clone();
            // Save works on a clone that has its pending edit applied, so on failure _practice
            // keeps the user's unsaved edits and the form still shows them.
            practice.ApplyEdit();

            try
            {
                // save it
                this._practice = practice.Save();
                // Save returns a new instance; an edit is started on it so later form changes can
                // be applied again on the next save.
                this._practice.BeginEdit();

                if (rebind)
                {
                    // Clearing DataSource first makes the binding source drop the old object and
                    // rebind every control to the saved one.
                    practiceBindingSource.DataSource = null;
                    practiceBindingSource.DataSource = this._practice;
                }
            }
            catch (DataPortalException ex)
            {
                MessageBox.Show(ex.BusinessException.ToString(), Resources.DataPortalSaveException, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.ToString(), Resources.DataPortalSaveException, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
            }
            finally
            {
                practiceBindingSource.RaiseListChangedEvents = true;
            }
        }

        /// <summary>
        /// Gets the unique ID of the user control that is used to store the positioning of controls on the form.
        /// </summary>
        /// <returns>The unique id value.</returns>
        internal protected override object GetIdValue()
        {
            // This string is the key under which control positions are stored; changing it loses
            // the saved layout.
            return "Connection Settings";
        }


        /// <summary>
        /// Handles the Click event of the button1 control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="System.EventArgs"/> instance containing the event data.</param>
        private void button1_Click(object sender, EventArgs e)
        {
            // Rebind is true so the form shows the object returned by the save.
            SavePractice(true);
        }
    }
}
