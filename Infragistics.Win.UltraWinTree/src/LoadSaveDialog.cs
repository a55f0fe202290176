/*
 * Provides the check box element drawn for a tree node and a dialog that saves or loads an
 * UltraTree's state to a file. A check box click raises BeforeCheck on the owning UltraTree, lets
 * handlers cancel or change the proposed value, pushes the result into both the element and the
 * node, then raises AfterCheck. In the dialog, the user chooses load or save and binary or XML,
 * then enters or browses for a path. The action button stays disabled while the path is empty.
 * Clicking it opens a FileStream and hands it to the tree's matching Save or Load method,
 * reporting the outcome in a message box.
 */
namespace Infragistics.Win.UltraWinTree
{
    using System;
    using System.Drawing;
    using System.ComponentModel;
    using System.Windows.Forms;
    using System.IO;

    using Infragistics.Shared;

    /// <summary>
    /// The check box element displayed for a tree node.
    /// </summary>
    public class NodeCheckBoxUIElement : Infragistics.Win.CheckBoxUIElement
    {
        /// <summary>
        /// Constructor.
        /// </summary>
        /// <param name="parent">The parent element.</param>
        public NodeCheckBoxUIElement( UIElement parent ) : base( parent )
        {
            this.CheckAlign = ContentAlignment.MiddleCenter;
        }

        /// <summary>
        /// Called when a check has been clicked.
        /// </summary>
        protected override void OnClick()
        {
            // Disabled nodes skip the BeforeCheck step, the state change and the AfterCheck step.
            if ( this.Control != null && this.Node.EnabledResolved )
            {
                // Seeding NewValue from the node's NewCheckValue lets BeforeCheck handlers see the
                // proposed state, and lets them replace it before it is applied below.
                BeforeCheckEventArgs beforeCheckEventArgs = new BeforeCheckEventArgs( this.Node );
                beforeCheckEventArgs.NewValue = this.Node.NewCheckValue;

                ((UltraTree)this.Control).FireEvent( TreeEventIds.BeforeCheck, beforeCheckEventArgs );

                // A cancelled check returns before AfterCheck, so AfterCheck is raised only for
                // enabled nodes that were not cancelled.
                if ( beforeCheckEventArgs.Cancel == true )
                    return;

                // New value might be changed by event handler.
                this.CheckState = beforeCheckEventArgs.NewValue;
                this.Node.InternalSetCheckedState( beforeCheckEventArgs.NewValue );

                // NewCheckValue is read again here, after InternalSetCheckedState has run. The
                // comparison therefore uses whatever the node reports at this point. The base
                // click handling runs only when the two are equal.
                if ( beforeCheckEventArgs.NewValue == this.Node.NewCheckValue )
                    base.OnClick();
            }

			// This runs only for enabled nodes, matching the BeforeCheck step above.
			if ( this.Control != null && this.Node.EnabledResolved )
			{
				NodeEventArgs afterEventArgs = new NodeEventArgs( this.Node ); 
				((UltraTree)this.Control).FireEvent( TreeEventIds.AfterCheck, afterEventArgs );
			}
        }

        /// <summary>
        /// Called to draw a focus.
        /// </summary>
        /// <param name="drawParames">The draw parameters.</param>
        protected override void DrawFocus( ref UIElementDrawParams drawParames )
        {
        }

        #region Node

        /// <summary>
        /// The node associated with this check box.
        /// </summary>
        public UltraTreeNode Node
        {
            get
            {
                // The node is looked up through the element's context on every access rather than
                // stored on the element.
                return (UltraTreeNode)this.GetContext( typeof( UltraTreeNode ) );
            }
        }

        #endregion // Node

        /// <summary>
        /// Called when drawing background colors.
        /// </summary>
        /// <param name="drawParams">The draw parameters.</param>
        protected override void DrawBackColor( ref UIElementDrawParams drawParams )
        {
        }

        /// <summary>
        /// Called to draw an iamge background.
        /// </summary>
        /// <param name="drawParams">The draw parameters.</param>
        protected override void DrawImageBackground( ref UIElementDrawParams drawParams )
        {
        }

        /// <summary>
        /// Handle when the button should be clicked.
        /// </summary>
        internal void InternalOnClick()
        {
            // Lets other code in the assembly run the same BeforeCheck/AfterCheck sequence that a
            // mouse click on the element would run.
            this.OnClick();
        }
    }

    internal class LoadSaveDialog : System.Windows.Forms.Form
    {
		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components = null;
        private System.Windows.Forms.Button cmdLoadSave;
        private System.Windows.Forms.Button cmdClose;
        private System.Windows.Forms.RadioButton opLoad;
        private System.Windows.Forms.RadioButton opSave;
        private System.Windows.Forms.TextBox txtFilename;
        private System.Windows.Forms.RadioButton opXml;
        private System.Windows.Forms.RadioButton opBinary;
        private System.Windows.Forms.Button cmdGetFilename;
        private System.Windows.Forms.GroupBox grpOption;
        private System.Windows.Forms.GroupBox grpFormat;
        private System.Windows.Forms.Label lblFilename;

		/// <summary>
		/// The tree whose state is written or replaced by cmdLoadSave_Click. It is set once in the
		/// constructor.
		/// </summary>
		private UltraTree tree = null;

		#region Constructor


		/// <summary>
		/// InitializeComponent must run before the captions are assigned, because the child
		/// controls it creates are null until then. The localized captions overwrite the literal
		/// texts set by the designer. cmdLoadSave starts with the Load caption to match opLoad,
		/// which the designer leaves checked.
		/// </summary>
		internal LoadSaveDialog( UltraTree tree )
        {
            //
            // Required for Windows Form Designer support
            //
            InitializeComponent();

            //
            // Initialize the variables
            //
            this.tree = tree;

			// Initialize the localized captions.
			//
			this.Text = SR.GetString("LoadSaveDialogTitle");
			this.grpOption.Text = SR.GetString("LoadSaveDialogOptionLiteral");
			this.opLoad.Text = SR.GetString("LoadSaveDialogOption_Load");
			this.opSave.Text = SR.GetString("LoadSaveDialogOption_Save");
			this.grpFormat.Text = SR.GetString("LoadSaveDialogFormatLiteral");
			this.opBinary.Text = SR.GetString("LoadSaveDialogFormat_Binary");
			this.opXml.Text  = SR.GetString("LoadSaveDialogFormat_Xml");
			this.cmdLoadSave.Text = SR.GetString("LoadSaveDialogOption_Load");
			this.cmdClose.Text = SR.GetString("LoadSaveDialogCloseButton");
			this.lblFilename.Text = SR.GetString("LoadSaveDialogFilenameLiteral");

            // initialize the form
            this.MaximizeBox = true;
            this.MinimizeBox = true;
            // This overrides the designer's ControlBox = false, so the title bar keeps its control
            // box. The two lines after it leave the maximize and minimize boxes off.
            this.ControlBox = true;
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
        }

		#endregion Constructor

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if(components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		#region Windows Form Designer generated code

        /// <summary>
        /// cmdLoadSave starts disabled until a file name is entered. AcceptButton and CancelButton
        /// map Enter to the load/save button and Escape to the close button.
        /// </summary>
        private void InitializeComponent()
        {
            this.cmdLoadSave = new System.Windows.Forms.Button();
            this.cmdClose = new System.Windows.Forms.Button();
            this.opLoad = new System.Windows.Forms.RadioButton();
            this.grpOption = new System.Windows.Forms.GroupBox();
            this.opSave = new System.Windows.Forms.RadioButton();
            this.lblFilename = new System.Windows.Forms.Label();
            this.txtFilename = new System.Windows.Forms.TextBox();
            this.grpFormat = new System.Windows.Forms.GroupBox();
            this.opXml = new System.Windows.Forms.RadioButton();
            this.opBinary = new System.Windows.Forms.RadioButton();
            this.cmdGetFilename = new System.Windows.Forms.Button();
            this.grpOption.SuspendLayout();
            this.grpFormat.SuspendLayout();
            this.SuspendLayout();
            //
            // cmdLoadSave
            //
            this.cmdLoadSave.Enabled = false;
            this.cmdLoadSave.Location = new System.Drawing.Point(288, 14);
            this.cmdLoadSave.Name = "cmdLoadSave";
            this.cmdLoadSave.Size = new System.Drawing.Size(72, 24);
            this.cmdLoadSave.TabIndex = 9;
            this.cmdLoadSave.Text = "Load";
            this.cmdLoadSave.Click += new System.EventHandler(this.cmdLoadSave_Click);
            //
            // cmdClose
            //
            this.cmdClose.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.cmdClose.Location = new System.Drawing.Point(288, 46);
            this.cmdClose.Name = "cmdClose";
            this.cmdClose.Size = new System.Drawing.Size(72, 24);
            this.cmdClose.TabIndex = 10;
            this.cmdClose.Text = "Close";
            this.cmdClose.Click += new System.EventHandler(this.cmdClose_Click);
            //
            // opLoad
            //
            this.opLoad.Checked = true;
            this.opLoad.Location = new System.Drawing.Point(16, 24);
            this.opLoad.Name = "opLoad";
            this.opLoad.Size = new System.Drawing.Size(88, 16);
            this.opLoad.TabIndex = 1;
            this.opLoad.TabStop = true;
            this.opLoad.Text = "Load";
            this.opLoad.CheckedChanged += new System.EventHandler(this.opLoad_CheckedChanged);
            //
            // grpOption
            //
            this.grpOption.Controls.AddRange(new System.Windows.Forms.Control[] {
                                                                                    this.opSave,
                                                                                    this.opLoad});
            this.grpOption.Location = new System.Drawing.Point(11, 9);
            this.grpOption.Name = "grpOption";
            this.grpOption.Size = new System.Drawing.Size(120, 80);
            this.grpOption.TabIndex = 0;
            this.grpOption.TabStop = false;
            this.grpOption.Text = "Option";
            //
            // opSave
            //
            this.opSave.Location = new System.Drawing.Point(16, 51);
            this.opSave.Name = "opSave";
            this.opSave.Size = new System.Drawing.Size(88, 16);
            this.opSave.TabIndex = 2;
            this.opSave.Text = "Save";
            this.opSave.CheckedChanged += new System.EventHandler(this.opSave_CheckedChanged);
            //
            // lblFilename
            //
            this.lblFilename.Location = new System.Drawing.Point(11, 106);
            this.lblFilename.Name = "lblFilename";
            this.lblFilename.Size = new System.Drawing.Size(232, 16);
            this.lblFilename.TabIndex = 6;
            this.lblFilename.Text = "File";
            //
            // txtFilename
            //
            this.txtFilename.BackColor = System.Drawing.SystemColors.Control;
            this.txtFilename.Location = new System.Drawing.Point(11, 122);
            this.txtFilename.Name = "txtFilename";
            this.txtFilename.Size = new System.Drawing.Size(229, 21);
            this.txtFilename.TabIndex = 7;
            this.txtFilename.Text = "";
            this.txtFilename.TextChanged += new System.EventHandler(this.txtFilename_TextChanged);
            //
            // grpFormat
            //
            this.grpFormat.Controls.AddRange(new System.Windows.Forms.Control[] {
                                                                                    this.opXml,
                                                                                    this.opBinary});
            this.grpFormat.Location = new System.Drawing.Point(144, 9);
            this.grpFormat.Name = "grpFormat";
            this.grpFormat.Size = new System.Drawing.Size(120, 80);
            this.grpFormat.TabIndex = 3;
            this.grpFormat.TabStop = false;
            this.grpFormat.Text = "Format";
            //
            // opXml
            //
            this.opXml.Location = new System.Drawing.Point(16, 51);
            this.opXml.Name = "opXml";
            this.opXml.Size = new System.Drawing.Size(88, 16);
            this.opXml.TabIndex = 5;
            this.opXml.Text = "XML";
            //
            // opBinary
            //
            this.opBinary.Checked = true;
            this.opBinary.Location = new System.Drawing.Point(16, 24);
            this.opBinary.Name = "opBinary";
            this.opBinary.Size = new System.Drawing.Size(88, 16);
            this.opBinary.TabIndex = 4;
            this.opBinary.TabStop = true;
            this.opBinary.Text = "Binary";
            //
            // cmdGetFilename
            //
            this.cmdGetFilename.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
            this.cmdGetFilename.Location = new System.Drawing.Point(242, 122);
            this.cmdGetFilename.Name = "cmdGetFilename";
            this.cmdGetFilename.Size = new System.Drawing.Size(22, 20);
            this.cmdGetFilename.TabIndex = 8;
            this.cmdGetFilename.Text = "...";
            this.cmdGetFilename.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.cmdGetFilename.Click += new System.EventHandler(this.cmdGetFilename_Click);
            //
            // LoadSaveDialog
            //
            this.AcceptButton = this.cmdLoadSave;
            this.AutoScaleBaseSize = new System.Drawing.Size(5, 14);
            this.CancelButton = this.cmdClose;
            this.ClientSize = new System.Drawing.Size(371, 155);
            this.ControlBox = false;
            this.Controls.AddRange(new System.Windows.Forms.Control[] {
                                                                          this.cmdGetFilename,
                                                                          this.txtFilename,
                                                                          this.lblFilename,
                                                                          this.grpOption,
                                                                          this.cmdClose,
                                                                          this.cmdLoadSave,
                                                                          this.grpFormat});
            this.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "LoadSaveDialog";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Load/Save Configuration";
            this.grpOption.ResumeLayout(false);
            this.grpFormat.ResumeLayout(false);
            this.ResumeLayout(false);
        }

		#endregion

		/// <summary>
		/// Keeps the action button's caption in step with the chosen operation.
		/// opSave_CheckedChanged does the same for saving.
		/// </summary>
		private void opLoad_CheckedChanged( object sender, EventArgs e )
        {
            this.cmdLoadSave.Text = SR.GetString("LoadSaveDialogOption_Load");
        }

        private void opSave_CheckedChanged( object sender, EventArgs e )
        {
            this.cmdLoadSave.Text = SR.GetString("LoadSaveDialogOption_Save");
        }

        /// <summary>
        /// Any text change, whether typed or filled in by cmdGetFilename_Click, re-evaluates
        /// whether the action button may be used.
        /// </summary>
        private void txtFilename_TextChanged( object sender, EventArgs e )
        {
            this.SetLoadSaveButtonEnabledStatus();
        }

        /// <summary>
        /// The operation choice decides between a save and an open file dialog, and the format
        /// choice picks the filter. A freshly created dialog starts with an empty FileName, so
        /// cancelling it leaves txtFilename unchanged.
        /// </summary>
        private void cmdGetFilename_Click( object sender, EventArgs e )
        {
            if ( this.opSave.Checked == true )
            {
                SaveFileDialog saveFileDialog = new SaveFileDialog();
                saveFileDialog.Title = SR.GetString("LoadSaveDialog_SelectSaveFileDialogTitle");
                if ( this.opBinary.Checked == true )
                {
                    saveFileDialog.Filter = SR.GetString("LoadSaveDialog_BinaryFilter");
                }
                else
                {
                    saveFileDialog.Filter = SR.GetString("LoadSaveDialog_XMLFilter");
                }
                
                saveFileDialog.OverwritePrompt   = true;
                saveFileDialog.AddExtension      = true;
                saveFileDialog.DefaultExt        = ".dat";

                saveFileDialog.ShowDialog( this );
                if ( saveFileDialog.FileName != string.Empty )
                {
                    this.txtFilename.Text = saveFileDialog.FileName;
                    return;
                }
            }
            else
            {
                OpenFileDialog openFileDialog = new OpenFileDialog();
                openFileDialog.Title = SR.GetString("LoadSaveDialog_SelectLoadFileDialogTitle");
                if ( this.opBinary.Checked == true )
                {
                    openFileDialog.Filter = SR.GetString("LoadSaveDialog_BinaryFilter");
                }
                else
                {
                    openFileDialog.Filter = SR.GetString("LoadSaveDialog_XMLFilter");
                }

                openFileDialog.AddExtension         = false;
                // The open dialog refuses names of files that do not exist, so a browsed load path
                // points at an existing file when it is chosen.
                openFileDialog.CheckFileExists      = true;
                openFileDialog.RestoreDirectory     = false;

                openFileDialog.ShowDialog( this );
                if ( openFileDialog.FileName != string.Empty )
                {
                    this.txtFilename.Text = openFileDialog.FileName;
                    return;
                }
            }
        }

        /// <summary>
        /// Each branch first tries to open the stream and swallows any exception, leaving
        /// fileStream null. A null stream is reported with the same error message box that a failed
        /// save or load shows. On success the stream is closed and the dialog closes. On failure
        /// the stream is closed but the dialog stays open so another path or format can be tried.
        /// </summary>
        private void cmdLoadSave_Click( object sender, EventArgs e )
        {
            if ( this.opSave.Checked == true )
            {
                FileStream fileStream = null;
                try
                {
                    // FileMode.Create creates the file or truncates an existing one. Choosing an
                    // existing file therefore discards its contents before the tree is written.
                    fileStream = new FileStream( this.txtFilename.Text, FileMode.Create );
                }
                catch
                {
                }

                if ( fileStream != null  )
                {
                    fileStream.Seek( 0, SeekOrigin.Begin );
                    try
                    {
                        if ( this.opBinary.Checked == true )
                        {
                            this.tree.SaveAsBinary( fileStream );
                        }
                        else
                        {
                            this.tree.SaveAsXml( fileStream );
                        }

                        System.Windows.Forms.MessageBox.Show( this, SR.GetString("LoadSaveDialog_SaveSuccessful"), SR.GetString("LoadSaveDialog_SaveSuccessfulTitle"),
                            MessageBoxButtons.OK, MessageBoxIcon.Information);
                        fileStream.Close();
                        // Only reached after the save call and the success message, so the dialog
                        // closes only when the write did not throw.
                        this.Close();
                    }
                    catch
                    {
                        System.Windows.Forms.MessageBox.Show( this, SR.GetString("LoadSaveDialog_SaveError"), SR.GetString("LoadSaveDialog_SaveErrorTitle"),
                            MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        fileStream.Close();
                    }
                }
                else
                {
                    System.Windows.Forms.MessageBox.Show( this, SR.GetString("LoadSaveDialog_SaveError"), SR.GetString("LoadSaveDialog_SaveErrorTitle"), MessageBoxButtons.OK, MessageBoxIcon.Warning);
                }
            }
            else
            {
                FileStream fileStream = null;
                try
                {
                    // FileMode.Open throws if the file is missing. That includes a path typed by
                    // hand rather than browsed, and it ends in the load error message below.
                    fileStream = new FileStream( this.txtFilename.Text, FileMode.Open );
                }
                catch
                {
                }

                if ( fileStream != null )
                {
                    fileStream.Seek( 0, SeekOrigin.Begin );
                    try 
                    {
                        if ( this.opBinary.Checked == true )
                        {
                            this.tree.LoadFromBinary( fileStream );
                        }
                        else
                        {
                            this.tree.LoadFromXml( fileStream );
                        }

                        System.Windows.Forms.MessageBox.Show( this, SR.GetString("LoadSaveDialog_LoadSuccessful"), SR.GetString("LoadSaveDialog_LoadSuccessfulTitle"), MessageBoxButtons.OK, MessageBoxIcon.Information);
                        fileStream.Close();
                        // As with saving, the dialog closes only when LoadFromBinary or
                        // LoadFromXml returned without throwing.
                        this.Close();
                    }
                    catch
                    {
                        System.Windows.Forms.MessageBox.Show( this, SR.GetString("LoadSaveDialog_LoadError"), SR.GetString("LoadSaveDialog_LoadErrorTitle"), MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        fileStream.Close();
                    }
                }
                else
                {
                    System.Windows.Forms.MessageBox.Show( this, SR.GetString("LoadSaveDialog_LoadError"), SR.GetString("LoadSaveDialog_LoadErrorTitle"), MessageBoxButtons.OK, MessageBoxIcon.Warning);
                }
            }
        }

        private void cmdClose_Click( object sender, EventArgs e )
        {
            this.Close();
        }

        private void SetLoadSaveButtonEnabledStatus()
        {
            // The button is enabled for any non-empty text. A path of only spaces, such as "  ",
            // enables it, and the failure then surfaces when the FileStream is opened.
            this.cmdLoadSave.Enabled = (this.txtFilename.Text != string.Empty);
        }

    }
}
