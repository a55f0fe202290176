#region Using directives

using System;
using System.Windows.Forms;
using System.Collections.Generic;
using System.ComponentModel;
using System.ComponentModel.Design;
using System.Drawing;
using System.Text;
using Infragistics.Win;
using Infragistics.Win.Misc;
using System.Resources;

#endregion //Using directives


namespace Infragistics.Win.Misc.Design
{
    /// <summary>
    /// Dialog used to select the control that serves as the 'ControlContainer' of a 
    /// layout manager, i.e. the control whose children are positioned by the layout 
    /// manager. Used in design-mode only.
    /// </summary>
    public class ResolveControlContainerDialog : System.Windows.Forms.Form
    {
        private System.Windows.Forms.PictureBox picQuestion;
        private System.Windows.Forms.RadioButton optRecommended;
        private System.Windows.Forms.RadioButton optAll;
        private System.Windows.Forms.Label       lblMain;
        private System.Windows.Forms.ListBox     lstControls;
        private System.Windows.Forms.CheckBox chDontShowDialogAgain;
        private System.Windows.Forms.Button    cmdOK;
        private System.Windows.Forms.Button    cmdCancel;
        private System.Windows.Forms.Label lblHorizontalLine;
        private System.ComponentModel.Container components = null;
        private System.Windows.Forms.RadioButton optNone;
		
		private Control					   containerControl;
		private ControlLayoutManagerBase   layoutManager;
		private IDesignerHost			   designerHost;

		internal ResolveControlContainerDialog(ControlLayoutManagerBase layoutManager, bool showSuppressDialogOption)
        {
            // Required for Windows Form Designer support
            InitializeComponent();

			this.layoutManager = layoutManager;
			// The dialog starts from the manager's current container, so OK with no further
			// changes keeps it.
			this.containerControl = layoutManager.ContainerControl;

			// determine whether the 'dontshowthisdialogagain' checkbox should
			// be shown or not
			this.chDontShowDialogAgain.Visible = showSuppressDialogOption;
			// ControlBox must be on for a sizable border to show the system menu. Maximize and
			// minimize are then switched back off, leaving a resizable dialog with no extra
			// caption buttons.
			this.MaximizeBox = true;
			this.MinimizeBox = true;
			this.ControlBox = true;
			this.FormBorderStyle = FormBorderStyle.Sizable;
			this.MaximizeBox = false;
			this.MinimizeBox = false;

			this.InitializeDialogStrings();
        }

		#region Properties
		
		/// <summary>
		/// The resulting control to be used as the 'ControlContainer'.
		/// </summary>
        public Control ContainerControl { get { return this.containerControl; }}

		#endregion
    
	
		#region Private/Internal Methods

		/// <summary>
		/// This returns false when no designer host is reachable, which also stops the recursion in
		/// AddControlsHelper at the root.
		/// </summary>
		internal bool DoesControlHaveChildrenWithDesigners(Control control)
		{
			IDesignerHost host = this.DesignerHost;

			if (null == host)
				return false;

			foreach (Control child in control.Controls)
				if (null != host.GetDesigner(child))
					return true;

			return false;
		}

		internal Control GetDesignerHostRootControl()
		{
			IDesignerHost host = this.DesignerHost;
			return host != null ? host.RootComponent as Control : null;
		}

		/// <summary>
		/// This is a depth-first walk, so a parent is always listed before its descendants.
		/// Children are only visited when at least one of them has its own designer, which skips
		/// the internal parts of composite controls.
		/// </summary>
		private void AddControlsHelper(Control control, bool includeAllControls)
		{
			// determine if this control qualifies as a valid container control
			bool bIsValidContainerControl = this.layoutManager.IsValidControlContainer(control, !includeAllControls);
			
			// if it's valid, add it to the listbox
			if (bIsValidContainerControl)
				this.AddControlToList(control);

			// recurse for all this control's children (only if it has children controls with their own designers).
			if (false == this.DoesControlHaveChildrenWithDesigners(control))
				return;

			foreach (Control childControl in control.Controls )
				this.AddControlsHelper(childControl, includeAllControls);
		}

		/// <summary>
		/// Sited components go by their designer name. That is the same key
		/// IReferenceService.GetReference resolves later, so the list and the lookup have to use
		/// the same naming.
		/// </summary>
		private string GetControlName(Control control)
		{
			if (control == null)
				return null;

			// if we are at design-time, use the component's Site property to get the designer's name for the control.
			return (control.Site != null) ? control.Site.Name : control.Name;
		}
		
		private void SelectCurrentControl()
		{
			// This selects by name. If the current container is null or not in the list, nothing
			// is selected and SelectedIndex stays at -1.
			this.lstControls.SelectedItem = this.GetControlName(this.containerControl);
		}

        // The controls are validated by the layout manager.
        private void ListControls(bool includeAllControls)
		{
			// The list is rebuilt from scratch each time, so switching between Recommended and All
			// never leaves stale entries behind.
			this.lstControls.Items.Clear();

			Control rootControl = this.GetDesignerHostRootControl();

			if (null != rootControl)
			{
				this.AddControlsHelper(rootControl, includeAllControls);

				// Selection happens before the container is refreshed from the list. Otherwise the
				// previous container would be overwritten from an empty selection.
				this.SelectCurrentControl();

				// Update the containercontrol based on the current selection in the
				// listbox
				this.UpdateContainerControlFromList();
			}

			// This re-enables the list in case the None option disabled it earlier.
			this.lstControls.Enabled = true;
        }

		private void AddControlToList(Control control)
		{
			this.lstControls.Items.Add(this.GetControlName(control));
		}

		private void UpdateContainerControlFromList()
		{
			// update the container control based on the current selection in the listbox.
			// When nothing is selected, there is no container control.
			if (this.lstControls.SelectedIndex < 0)
            {
                // With no selection the dialog reports null, which the type editor then returns as
                // the new value.
                this.containerControl = null;
                return;
            }

			// Resolve the selected name to the control using the IReferenceService
			// obtained from the designer host.
			IDesignerHost host = this.DesignerHost;

			if (null != host)
			{
				IReferenceService referenceService = host.GetService(typeof(IReferenceService)) as IReferenceService;

				if (null != referenceService)
					this.containerControl = referenceService.GetReference(this.lstControls.SelectedItem.ToString()) as Control;
			}
		}

		private IDesignerHost DesignerHost
		{
			get
			{
				// The host is looked up lazily and cached. It stays null while the layout manager
				// is unsited, for example outside the designer.
				if (null == this.designerHost && null != this.layoutManager.Site)
					this.designerHost = this.layoutManager.Site.GetService(typeof(IDesignerHost)) as IDesignerHost;

				return this.designerHost;
			}
		}

		
		#region InitializeDialogStrings

		private void InitializeDialogStrings ()
		{
			this.Text							= Shared.SR.GetString("LayoutManagerResolveContainerDlgTitle");
			this.lblMain.Text					= Shared.SR.GetString("LayoutManagerResolveContainerDlgDescription");
			this.optRecommended.Text			= Shared.SR.GetString("LayoutManagerResolveContainerDlgRecommended");
			this.optNone.Text					= Shared.SR.GetString("LayoutManagerResolveContainerDlgNone");
			this.optAll.Text					= Shared.SR.GetString("LayoutManagerResolveContainerDlgAllControls");
			this.chDontShowDialogAgain.Text	= Shared.SR.GetString("LayoutManagerResolveContainerDlgDoNotShow");
			this.cmdCancel.Text					= Shared.SR.GetString("LayoutManagerResolveContainerDlgCancel");
			this.cmdOK.Text						= Shared.SR.GetString("LayoutManagerResolveContainerDlgOk");
		}

		#endregion //InitializeDialogStrings
	
		

		#endregion

		#region Standard Generated Code for Resolve Container Dialog

		#region Dispose

        protected override void Dispose( bool disposing )
        {
            if( disposing && null != components)
                components.Dispose();

            base.Dispose( disposing );
        }

		#endregion Dispose

		#region Windows Form Designer generated code

		private void InitializeComponent()
		{
			System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(ResolveControlContainerDialog));
			this.picQuestion = new System.Windows.Forms.PictureBox();
			this.optRecommended = new System.Windows.Forms.RadioButton();
			this.optAll = new System.Windows.Forms.RadioButton();
			this.lblMain = new System.Windows.Forms.Label();
			this.lblHorizontalLine = new System.Windows.Forms.Label();
			this.lstControls = new System.Windows.Forms.ListBox();
			this.chDontShowDialogAgain = new System.Windows.Forms.CheckBox();
			this.cmdOK = new System.Windows.Forms.Button();
			this.cmdCancel = new System.Windows.Forms.Button();
			this.optNone = new System.Windows.Forms.RadioButton();
			this.SuspendLayout();
			// 
			// picQuestion
			// 
			this.picQuestion.Image = ((System.Drawing.Image)(resources.GetObject("picQuestion.Image")));
			this.picQuestion.Location = new System.Drawing.Point(12, 8);
			this.picQuestion.Name = "picQuestion";
			this.picQuestion.Size = new System.Drawing.Size(40, 40);
			this.picQuestion.TabIndex = 1;
			this.picQuestion.TabStop = false;
			// 
			// optRecommended
			// 
			this.optRecommended.Checked = true;
			this.optRecommended.Location = new System.Drawing.Point(12, 92);
			this.optRecommended.Name = "optRecommended";
			this.optRecommended.Size = new System.Drawing.Size(96, 40);
			this.optRecommended.TabIndex = 2;
			this.optRecommended.TabStop = true;
			this.optRecommended.Text = "Recommended Controls";
			this.optRecommended.CheckedChanged += new System.EventHandler(this.optRecommended_CheckedChanged);
			// 
			// optAll
			// 
			this.optAll.Location = new System.Drawing.Point(12, 136);
			this.optAll.Name = "optAll";
			this.optAll.Size = new System.Drawing.Size(96, 28);
			this.optAll.TabIndex = 3;
			this.optAll.Text = "All Controls";
			this.optAll.CheckedChanged += new System.EventHandler(this.optAll_CheckedChanged);
			// 
			// lblMain
			// 
			this.lblMain.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
						| System.Windows.Forms.AnchorStyles.Right)));
			this.lblMain.Location = new System.Drawing.Point(60, 8);
			this.lblMain.Name = "lblMain";
			this.lblMain.Size = new System.Drawing.Size(316, 56);
			this.lblMain.TabIndex = 0;
			this.lblMain.Text = "The \'ControlContainer\' property of the layout manager determines which controls w" +
				"ill be managed by the component. The children of the \'ControlContainer\' will be " +
				"automatically positioned by the layout manager.";
			// 
			// lblHorizontalLine
			// 
			this.lblHorizontalLine.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
						| System.Windows.Forms.AnchorStyles.Right)));
			this.lblHorizontalLine.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
			this.lblHorizontalLine.Location = new System.Drawing.Point(8, 72);
			this.lblHorizontalLine.Name = "lblHorizontalLine";
			this.lblHorizontalLine.Size = new System.Drawing.Size(368, 3);
			this.lblHorizontalLine.TabIndex = 1;
			// 
			// lstControls
			// 
			this.lstControls.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
						| System.Windows.Forms.AnchorStyles.Right)));
			this.lstControls.Location = new System.Drawing.Point(120, 88);
			this.lstControls.Name = "lstControls";
			this.lstControls.Size = new System.Drawing.Size(248, 121);
			this.lstControls.TabIndex = 4;
			this.lstControls.SelectedIndexChanged += new System.EventHandler(this.lstControls_SelectedIndexChanged);
			// 
			// chDontShowDialogAgain
			// 
			this.chDontShowDialogAgain.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
			this.chDontShowDialogAgain.Location = new System.Drawing.Point(8, 238);
			this.chDontShowDialogAgain.Name = "chDontShowDialogAgain";
			this.chDontShowDialogAgain.Size = new System.Drawing.Size(208, 16);
			this.chDontShowDialogAgain.TabIndex = 5;
			this.chDontShowDialogAgain.Text = "Don\'t show me this dialog again";
			// 
			// cmdOK
			// 
			this.cmdOK.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
			this.cmdOK.DialogResult = System.Windows.Forms.DialogResult.OK;
			this.cmdOK.Location = new System.Drawing.Point(216, 232);
			this.cmdOK.Name = "cmdOK";
			this.cmdOK.Size = new System.Drawing.Size(80, 22);
			this.cmdOK.TabIndex = 6;
			this.cmdOK.Text = "OK";
			this.cmdOK.Click += new System.EventHandler(this.cmdOK_Click);
			// 
			// cmdCancel
			// 
			this.cmdCancel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
			this.cmdCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.cmdCancel.Location = new System.Drawing.Point(296, 232);
			this.cmdCancel.Name = "cmdCancel";
			this.cmdCancel.Size = new System.Drawing.Size(80, 22);
			this.cmdCancel.TabIndex = 7;
			this.cmdCancel.Text = "Cancel";
			this.cmdCancel.Click += new System.EventHandler(this.cmdCancel_Click);
			// 
			// optNone
			// 
			this.optNone.Location = new System.Drawing.Point(12, 172);
			this.optNone.Name = "optNone";
			this.optNone.Size = new System.Drawing.Size(96, 28);
			this.optNone.TabIndex = 3;
			this.optNone.Text = "None";
			this.optNone.CheckedChanged += new System.EventHandler(this.optNone_CheckedChanged);
			// 
			// ResolveControlContainerDialog
			// 
			this.AcceptButton = this.cmdOK;
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 14);
			this.CancelButton = this.cmdCancel;
			this.ClientSize = new System.Drawing.Size(384, 262);
			this.Controls.AddRange(new System.Windows.Forms.Control[] {
																		  this.cmdOK,
																		  this.chDontShowDialogAgain,
																		  this.lstControls,
																		  this.lblHorizontalLine,
																		  this.lblMain,
																		  this.optRecommended,
																		  this.picQuestion,
																		  this.optAll,
																		  this.cmdCancel,
																		  this.optNone});
			this.Font = new System.Drawing.Font("Tahoma", 8.25F);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.Sizable;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "ResolveControlContainerDialog";
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.Text = "Resolve \'ControlContainer\' Property";
			this.Load += new System.EventHandler(this.ResolveControlContainerDialog_Load);
			this.ResumeLayout(false);

		}

		#endregion

		#region Dialog and Events implementation

        private void ResolveControlContainerDialog_Load(object sender, System.EventArgs e)
        {
			// The options are checked in order Recommended, then All, then None. Each branch may
			// switch to the next option when its list comes up empty.
			if ( this.optRecommended.Checked )
            {

                this.ListControls(false);

				// This undoes the change ListControls made from an unselected list, so the
				// manager's existing container is kept whenever it isn't among the listed items.
				this.containerControl = this.layoutManager.ContainerControl;

				//if we had no valid containers, go with all controls
				if(this.lstControls.Items.Count == 0)
				{
				    // Checking All fires optAll_CheckedChanged, which lists all controls. The
				    // following if block then runs as well, because optAll is now checked.
				    this.optAll.Checked = true;
				}
				else
				{
				    //get the first (valid) control from list
				    //by default. note that above, we listed
				    //recommended controls, just in case
				    //the container was marked valid even
				    //when it wouldnt have been recommended
					if ( this.lstControls.SelectedIndex < 0 )
                        this.lstControls.SelectedIndex = 0;
				}
                    
            }

			if ( this.optAll.Checked )
			{
                this.ListControls(true);

				// This again restores the manager's own container after ListControls may have set
				// it to null.
				this.containerControl = this.layoutManager.ContainerControl;

                //if there are no controls in the list, then we cant default
                //to any type of container, so we will default to None
                if(this.lstControls.Items.Count == 0)
                {
					// Checking None fires optNone_CheckedChanged, which sets the container to null
					// and disables the list.
					this.optNone.Checked = true;
                    return;
                }

				//get the first control, which should be form by default. note
				//that above, we listed all controls (which included
			    //the form).
				if ( this.lstControls.SelectedIndex < 0 )
				    this.lstControls.SelectedIndex = 0;
			}
			else if ( this.optNone.Checked )
			{
				// Since the user has picked to have no ContainerControl, clear the list.
				this.lstControls.Items.Clear();
			}
		
        }

        private void optRecommended_CheckedChanged(object sender, System.EventArgs e)
        {
            if ( this.optRecommended.Checked )
                this.ListControls(false);
		}

		private void optAll_CheckedChanged(object sender, System.EventArgs e)
		{
			if ( this.optAll.Checked )
                this.ListControls(true);
		}

		private void optNone_CheckedChanged(object sender, System.EventArgs e)
		{
			if ( this.optNone.Checked )
			{
				// Disable the listbox and clear the controls
				this.containerControl = null;
				// Unchecking None later goes through UpdateContainerControlFromList, and the next
				// ListControls call re-enables the list.
				this.lstControls.Enabled = false;
			}
			else
			{
				// We know we are not checked so update the container control
				// from the current selection in the listbox.
				this.UpdateContainerControlFromList();
			}
		}

        
		private void lstControls_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			// Update the containercontrol based on the current selection in the
			// listbox
			this.UpdateContainerControlFromList();
		}

		private void cmdOK_Click(object sender, System.EventArgs e)
		{
            // The suppress flag is written only when the checkbox was offered, so a hidden,
            // unchecked box never clears an earlier choice.
            if (this.chDontShowDialogAgain.Visible)
                ControlLayoutManagerDesigner.SuppresControlContainerResolveDialog = this.chDontShowDialogAgain.Checked;

            // cmdOK has DialogResult.OK, so closing here still gives ShowDialog an OK result.
            this.Close();
        }

		private void cmdCancel_Click(object sender, System.EventArgs e)
		{
			this.Close();
		}

		#endregion

		#endregion //Standard Generated Code for Resolve Container Dialog		
    }
}
