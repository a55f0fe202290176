/*
 * A design-time dialog that offers three choices for the toolbars manager's docking container:
 * leave it unset, pick an eligible control from the designer, or remove the manager from the
 * design surface. On load it localizes its texts and fills the list with components that the
 * manager accepts. OK stores the picked control in selectedDockWithinContainer, and the caller
 * reads it through SelectedDockWithinContainer once the dialog hides. The cancel choice and the
 * Cancel button both remove the manager from the designer container. A checked box also writes a
 * suppression flag under the current user's registry key.
 */
using System;
using Microsoft.Win32;
using System.Windows.Forms;
using System.Drawing;
using System.Security.Permissions;
using System.ComponentModel.Design;
using System.ComponentModel;
using Infragistics.Win.UltraWinToolbars;
using Infragistics.Shared;

namespace Infragistics.Win.UltraWinToolbars
{
    /// <summary>
    /// Dialog used to resolve the DockWithinContainer property when it cannot be set to the form for the <see cref="UltraToolbarsManager"/>
    /// </summary>
	public class ResolveDockWithinContainerDialog : System.Windows.Forms.Form
	{

        #region Private Variables

        private ImageList imageList1;
        private System.ComponentModel.IContainer components;
		private PictureBox pictureBox1;
		private Label label5;
		private ListBox lstEligibleControls;
		private RadioButton opSetProperty;
		private RadioButton opDontSetProperty;
		private RadioButton opCancel;
		private Button cmdOK;
		private Button cmdCancel;
		private Label lblHeading;
        private Label lblChoose;
		private CheckBox chDontShowDialogAgain;

        private UltraToolbarsManager toolbarsManager = null;
        /// <summary>
        /// Stays null unless OK is pressed with the set option checked and a list item selected.
        /// </summary>
        private Control selectedDockWithinContainer = null;



		#endregion // Private Variables

        /// <summary>
        /// Constructor for the <see cref="ResolveDockWithinContainerDialog"/>
        /// </summary>
        /// <param name="toolbarsManager">The <see cref="UltraToolbarsManager"/> whose DockWithinContainer property is resolved</param>
        internal ResolveDockWithinContainerDialog(UltraToolbarsManager toolbarsManager)
		{
            //
            // Required for Windows Form Designer support
            //
            this.InitializeComponent();

            this.toolbarsManager = toolbarsManager;

            
            // Set dialog style and make sure that it cannot be resized or showed on the system menu
            //
			this.MaximizeBox = true;
			this.MinimizeBox = true;
			// These run after InitializeComponent, so its ControlBox = false is overridden here,
			// while the maximize and minimize boxes end up off.
			this.ControlBox = true;
			this.FormBorderStyle = FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
		}

        /// <summary>
        /// Overridden. Cleans up resources used.
        /// </summary>
        /// <param name="disposing">Flag indicating whether the control should be disposed or finalized</param>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if( components != null )
					components.Dispose();
			}

			base.Dispose( disposing );
		}

		#region Component Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify 
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
            this.components = new System.ComponentModel.Container();
            System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(ResolveDockWithinContainerDialog));
            this.imageList1 = new System.Windows.Forms.ImageList(this.components);
            this.pictureBox1 = new System.Windows.Forms.PictureBox();
            this.lblHeading = new System.Windows.Forms.Label();
            this.lstEligibleControls = new System.Windows.Forms.ListBox();
            this.lblChoose = new System.Windows.Forms.Label();
            this.opSetProperty = new System.Windows.Forms.RadioButton();
            this.opDontSetProperty = new System.Windows.Forms.RadioButton();
            this.label5 = new System.Windows.Forms.Label();
            this.opCancel = new System.Windows.Forms.RadioButton();
            this.cmdOK = new System.Windows.Forms.Button();
            this.cmdCancel = new System.Windows.Forms.Button();
            this.chDontShowDialogAgain = new System.Windows.Forms.CheckBox();
            this.SuspendLayout();
            // 
            // imageList1
            // 
            this.imageList1.ColorDepth = System.Windows.Forms.ColorDepth.Depth8Bit;
            this.imageList1.ImageSize = new System.Drawing.Size(16, 16);
            this.imageList1.TransparentColor = System.Drawing.Color.Transparent;
            // 
            // pictureBox1
            // 
            this.pictureBox1.Image = ((System.Drawing.Image)(resources.GetObject("pictureBox1.Image")));
            this.pictureBox1.Location = new System.Drawing.Point(16, 16);
            this.pictureBox1.Name = "pictureBox1";
            this.pictureBox1.Size = new System.Drawing.Size(40, 40);
            this.pictureBox1.TabIndex = 0;
            this.pictureBox1.TabStop = false;
            // 
            // lblHeading
            // 
            this.lblHeading.Location = new System.Drawing.Point(64, 16);
            this.lblHeading.Name = "lblHeading";
            this.lblHeading.Size = new System.Drawing.Size(360, 64);
            this.lblHeading.TabIndex = 0;
            this.lblHeading.Text = "The DockWithinContainer property of the UltraToolbarsManager component cannot be " +
                "set to the form because another UltraToolbarsManager component has already place" +
                "d its docking areas on the form.";
            // 
            // lstEligibleControls
            // 
            this.lstEligibleControls.Enabled = false;
            this.lstEligibleControls.Location = new System.Drawing.Point(104, 168);
            this.lstEligibleControls.Name = "lstEligibleControls";
            this.lstEligibleControls.Size = new System.Drawing.Size(296, 69);
            this.lstEligibleControls.TabIndex = 4;
            // 
            // lblChoose
            // 
            this.lblChoose.Location = new System.Drawing.Point(64, 96);
            this.lblChoose.Name = "lblChoose";
            this.lblChoose.Size = new System.Drawing.Size(344, 32);
            this.lblChoose.TabIndex = 1;
            this.lblChoose.Text = "Choose an option for setting the DockWithinContainer property:";
            // 
            // opSetProperty
            // 
            this.opSetProperty.Location = new System.Drawing.Point(88, 152);
            this.opSetProperty.Name = "opSetProperty";
            this.opSetProperty.Size = new System.Drawing.Size(336, 16);
            this.opSetProperty.TabIndex = 3;
            this.opSetProperty.Text = "Set the DockWithinContainer property to the following control:";
            this.opSetProperty.CheckedChanged += new System.EventHandler(this.opSetProperty_CheckedChanged);
            // 
            // opDontSetProperty
            // 
            this.opDontSetProperty.Checked = true;
            this.opDontSetProperty.Location = new System.Drawing.Point(88, 120);
            this.opDontSetProperty.Name = "opDontSetProperty";
            this.opDontSetProperty.Size = new System.Drawing.Size(320, 16);
            this.opDontSetProperty.TabIndex = 2;
            this.opDontSetProperty.TabStop = true;
            this.opDontSetProperty.Text = "Continue without setting the DockWithinContainer property";
            // 
            // label5
            // 
            this.label5.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.label5.Location = new System.Drawing.Point(64, 80);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(352, 2);
            this.label5.TabIndex = 8;
            // 
            // opCancel
            // 
            this.opCancel.Location = new System.Drawing.Point(88, 251);
            this.opCancel.Name = "opCancel";
            this.opCancel.Size = new System.Drawing.Size(328, 32);
            this.opCancel.TabIndex = 5;
            this.opCancel.Text = "Cancel the creation of \'{0}\'";
            // 
            // cmdOK
            // 
            this.cmdOK.Location = new System.Drawing.Point(352, 292);
            this.cmdOK.Name = "cmdOK";
            this.cmdOK.Size = new System.Drawing.Size(80, 22);
            this.cmdOK.TabIndex = 7;
            this.cmdOK.Text = "OK";
            this.cmdOK.Click += new System.EventHandler(this.cmdOK_Click);
            // 
            // cmdCancel
            // 
            this.cmdCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.cmdCancel.Location = new System.Drawing.Point(480, 288);
            this.cmdCancel.Name = "cmdCancel";
            this.cmdCancel.Size = new System.Drawing.Size(64, 24);
            this.cmdCancel.TabIndex = 11;
            this.cmdCancel.TabStop = false;
            this.cmdCancel.Text = "Cancel";
            this.cmdCancel.Click += new System.EventHandler(this.cmdCancel_Click);
            // 
            // chDontShowDialogAgain
            // 
            this.chDontShowDialogAgain.Location = new System.Drawing.Point(16, 296);
            this.chDontShowDialogAgain.Name = "chDontShowDialogAgain";
            this.chDontShowDialogAgain.Size = new System.Drawing.Size(216, 16);
            this.chDontShowDialogAgain.TabIndex = 6;
            this.chDontShowDialogAgain.Text = "Don\'t show me this dialog again";
            // 
            // ResolveDockWithinContainerDialog
            // 
            this.AcceptButton = this.cmdOK;
            this.AutoScaleBaseSize = new System.Drawing.Size(5, 14);
            this.CancelButton = this.cmdCancel;
            this.ClientSize = new System.Drawing.Size(442, 322);
            this.ControlBox = false;
            this.Controls.AddRange(new System.Windows.Forms.Control[] {
                this.chDontShowDialogAgain,
                this.cmdCancel,
                this.cmdOK,
                this.opCancel,
                this.label5,
                this.opDontSetProperty,
                this.opSetProperty,
                this.lblChoose,
                this.lstEligibleControls,
                this.lblHeading,
                this.pictureBox1});
            this.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "ResolveDockWithinContainerDialog";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Resolve DockWithinContainer Property";
            this.Load += new System.EventHandler(this.ResolveDockWithinContainerDialog_Load);
            this.ResumeLayout(false);
        }

		#endregion

        //
        // This function gets triggered when the dialog is loaded
        //
        private void ResolveDockWithinContainerDialog_Load(object sender, EventArgs e)
        {
            // Strings are loaded here and not in the constructor, so the resource texts replace
            // the literal texts set by InitializeComponent.
            InitializeDialogStrings();
            IDesignerHost host = this.toolbarsManager.DesignerHost;
            // While the designer is still loading, the component list may be incomplete, so the
            // list is left empty and only the non-set options remain usable.
            if (host != null && !host.Loading && host.Container != null)
            {
                for (int i = 0; i < host.Container.Components.Count; i++)
                {
                    // Components that are not controls become null through the as cast and are
                    // passed on to the eligibility check as null.
                    Control control = host.Container.Components[i] as Control;
                    if (this.toolbarsManager.CanControlBeDockWithinContainer(control, false))
                        this.lstEligibleControls.Items.Add(new ControlWrapper(control));
                }
            }

            // With no eligible control, the set option is disabled and opDontSetProperty stays the
            // checked default, so OK can never store a control.
            if (this.lstEligibleControls.Items.Count < 1)
            {
                this.opSetProperty.Enabled = false;
            }
            else
            {
                // Preselecting the first item means that checking the set option and pressing OK
                // yields a control without any further click.
                this.lstEligibleControls.SelectedIndex = 0;
            }
        }

        //
        // This function gets triggered when the OK button gets clicked on
        //
		private void cmdOK_Click(object sender, EventArgs e)
		{
            // If user opted to set the DockWithinContainer property, set it to selected control
            //
			if (this.opSetProperty.Checked) 
				if (( this.lstEligibleControls.SelectedIndex ) > -1)
				{
					// Items are always ControlWrapper instances from the load handler, so the null
					// check only guards the cast.
					ControlWrapper wrapper = 
						this.lstEligibleControls.Items[this.lstEligibleControls.SelectedIndex] as ControlWrapper;
					if (wrapper != null)
                        this.selectedDockWithinContainer = wrapper.Control;
				}
            
            // If user opted to cancel the creation of the UltraToolbarsManager component, take appropriate action
            //
            if (this.opCancel.Checked == true)
                this.ProcessCancelOption();
 
            // Close the dialog window
            //
            Hide();

            // The flag is written only when the box is checked, so the stored value is always
            // true, and unchecking never clears an earlier setting.
            if (this.chDontShowDialogAgain.Checked)
            {
                try 
                {
                    // The assert covers the current user hive so that the write below can pass a
                    // code access security demand from less trusted callers up the stack.
                    RegistryPermission registryPermission = new RegistryPermission(RegistryPermissionAccess.AllAccess, Registry.CurrentUser.Name);
                    registryPermission.Assert();

                    // OpenSubKey returns null when the key does not exist, and then nothing is
                    // stored; any registry exception is swallowed so that the dialog still closes.
                    RegistryKey uiAssemblyKey = Registry.CurrentUser.OpenSubKey(UltraToolbarsManager.REG_KEY, true);
                    if (uiAssemblyKey != null)
                        uiAssemblyKey.SetValue("SuppressDockWithinContainerResolutionDialog", this.chDontShowDialogAgain.Checked);
                }
                catch {}
            }
        }

        //
        // This function gets triggered when the Cancel button gets clicked on
        //
		private void cmdCancel_Click(object sender, EventArgs e)
		{
            // Invoke the cancel option
            //
            this.ProcessCancelOption();

            // Close the dialog window
            //
			Hide();		
		}

        //
        // This function gets triggered when the state of the opSetProperty changes
        //
		private void opSetProperty_CheckedChanged(object sender, EventArgs e)
		{
			// The list is usable only while the set option is checked, which matches the
			// design-time default of Enabled = false.
			this.lstEligibleControls.Enabled = this.opSetProperty.Checked;		 
		}

        //
        // Initialize the string resources used by this Dialog
        //
        private void InitializeDialogStrings()
        {
            this.Text = SR.GetString("ResolveDockWithinContainer_DialogTitle");
            this.lblHeading.Text = SR.GetString("ResolveDockWithinContainer_Heading");
            this.lblChoose.Text = SR.GetString("ResolveDockWithinContainer_Choose");
            this.opDontSetProperty.Text = SR.GetString("ResolveDockWithinContainer_DontSetProperty");
            this.opSetProperty.Text = SR.GetString("ResolveDockWithinContainer_SetProperty");
            // The site name of the manager fills the placeholder in the cancel text, so the option
            // names the component that would be removed.
            this.opCancel.Text = SR.GetString("ResolveDockWithinContainer_CancelCreation", this.toolbarsManager.Site.Name);
            this.chDontShowDialogAgain.Text = SR.GetString("ResolveDockWithinContainer_DontShowDialogAgain");
        }

        //
        // Helper method which tries to execute the cancel option
        //
        private void ProcessCancelOption()
        {
            // Removal happens only when the manager is found among the container's components; the
            // loop breaks right after it because Remove changes the collection being indexed.
            IDesignerHost host = this.toolbarsManager.DesignerHost;
            if (host != null)
            {
                for (int i = 0; i < host.Container.Components.Count; i++)
                {
                    if (host.Container.Components[i] == this.toolbarsManager)
                    {
                        host.Container.Remove(this.toolbarsManager);
                        break;
                    }
                }
            }
        }

        /// <summary>
        /// Read by the caller after the dialog hides; null means no container was chosen.
        /// </summary>
        internal Control SelectedDockWithinContainer
        {
            get { return this.selectedDockWithinContainer; }
        }


        /// <summary>
        /// Wraps a control to display its name instead of type name in a list box
        /// </summary>
        private class ControlWrapper
        {
            #region Private Variables

            private Control control = null;

            #endregion // Private Variables

            internal ControlWrapper(Control control)
            {
                this.control = control;
            }			
            /// <summary>
            /// ListBox shows ToString, so each entry shows the control's site name; this relies on
            /// every wrapped control coming from the designer container and so having a site.
            /// </summary>
            public override string ToString()
            {
                return this.control.Site.Name;
            }

            internal Control Control
            {
                get { return this.control; }
            }
        }
	}
}
